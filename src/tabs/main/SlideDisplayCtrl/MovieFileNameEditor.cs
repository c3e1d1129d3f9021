/*
 * Sets a video file property in two modal steps: an OpenFileDialog filtered by the FilterVideos
 * resource, then a VideoSelectAudioForm for the chosen file. The form's OutName replaces the value
 * only when both steps are accepted; otherwise the old value is returned.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using GalleNia.Properties;
using GalleNia.Tools;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	public class MovieFileNameEditor : UITypeEditor
	{
		public MovieFileNameEditor()
		{
		}
		
		override public UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		
		override public object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
	        using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
	        {
				openFileDialog1.Filter = GalleNia.Properties.Resources.FilterVideos;
				
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					VideoSelectAudioForm form = new VideoSelectAudioForm(openFileDialog1.FileName);

					if (form.ShowModal())
					{
						string outname = form.OutName;
						value = outname;
					}
				}
			}
			
			return value;
		}
	}
}
