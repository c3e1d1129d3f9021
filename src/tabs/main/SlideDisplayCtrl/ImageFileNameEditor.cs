/*
 * Sets an image file-name property through a modal OpenFileDialog and, on a pick, also writes the
 * picture's sizes back onto the SEImageObject being edited. GeneralTool.GetFilename derives a
 * destination name, and GeneralTool.ResizeImageEx writes the image there and returns its name and
 * sizes. The property cell previews the stored file by loading it and stretching it to fit.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using GalleNia.DataHandling.Objects;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	/// <summary>
	/// Summary description for ImageFileNameEditor.
	/// </summary>
	public class ImageFileNameEditor : UITypeEditor
	{
		string _customFilter = "Image Files(*.BMP;*.JPG;*.GIF;*.PNG)|*.BMP;*.JPG;*.GIF;*.PNG";
		
		public ImageFileNameEditor()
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
	        using (OpenFileDialog openFileDialog1 = new OpenFileDialog())
	        {
				openFileDialog1.Filter = CustomFilter;
				
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					string destFile = GeneralTool.GetFilename(openFileDialog1.FileName);
					
					GeneralTool.TImageInfo info = GeneralTool.ResizeImageEx(
						openFileDialog1.FileName,
						destFile);

					// Precondition: the edited object must be an SEImageObject, or this cast
					// throws InvalidCastException.
					SEImageObject o = (SEImageObject)context.Instance;
					
					// Real and total sizes come from separate result fields, w/h versus wt/ht, and
					// are set on the object before the new filename is returned.
					o.RealWidth	= info.w;
					o.RealHeight = info.h;
					
					o.TotalWidth = info.wt;
					o.TotalHeight = info.ht;
					
					value = info.filename;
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
