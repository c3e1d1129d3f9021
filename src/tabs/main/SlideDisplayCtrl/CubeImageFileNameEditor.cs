/*
 * Sets an image file-name property through a modal OpenFileDialog: GeneralTool.GetFilename derives
 * a destination name, GeneralTool.ResizeImageEx writes the image there, and the filename it
 * reports becomes the value. The property cell previews the stored file by loading it and
 * stretching it to fit.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using GalleNia.Properties;
using GalleNia.Tools;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	public class CubeImageFileNameEditor : UITypeEditor
	{
		/// <summary>
		/// Filter in OpenFileDialog's description|patterns form; the DefaultValue on CustomFilter
		/// repeats the same text, so change both together.
		/// </summary>
		string _customFilter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
		
		public CubeImageFileNameEditor()
		{
		}
		
		[DefaultValue("Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG")]
		public string CustomFilter
		{
			get{return _customFilter;}
			set{_customFilter = value;}
		}

		override public UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		
		override public object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
	        using (OpenFileDialog _openFileDialog = new OpenFileDialog())
	        {
				_openFileDialog.Filter = CustomFilter;
				
				if (_openFileDialog.ShowDialog() == DialogResult.OK)
				{
					string destFile = GeneralTool.GetFilename(_openFileDialog.FileName);

					// Only the returned filename is kept here; the size fields of the result are
					// not used.
					string fname = GeneralTool.ResizeImageEx(_openFileDialog.FileName, destFile, false).filename;

					value = fname;
				}
			}
			
			return value;
		}

		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		override public void PaintValue(PaintValueEventArgs e)
		{
			string value = (string)e.Value;
			
			if (value == null || value == string.Empty) return;
			
			Image img = Image.FromFile(value);
			
			Rectangle rect = e.Bounds;
			
			e.Graphics.DrawImage(img, rect);
			
			img.Dispose();
		}
	}
}
