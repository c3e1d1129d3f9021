/*
 * Edits a Color property in a modal ColorDialog and paints the current color as a filled swatch in
 * the property cell. Custom colors live in a static array shared by all instances, so each dialog
 * reopens with the palette from the last accepted one.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	/// <summary>
	/// Summary description for ColorEditor.
	/// </summary>
	public class ColorEditor : UITypeEditor
	{
		
		static int[] _customColors = null;

		public ColorEditor()
		{
		}
		
		override public UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
		{
			return UITypeEditorEditStyle.Modal;
		}
		
		override public object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
		{
			using (ColorDialog colorD = new ColorDialog())
			{
				colorD.Color = (Color)value;
				colorD.CustomColors = _customColors;
				
				// On Cancel neither the value nor the shared palette changes, and the incoming
				// value is returned.
				if (colorD.ShowDialog() == DialogResult.OK)
				{
					value = colorD.Color;
					_customColors = colorD.CustomColors;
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
			Color value = (Color)e.Value;
			
			Rectangle rect = e.Bounds;
			
			Brush b = new SolidBrush(value);
			
			e.Graphics.FillRectangle(b, rect);
		}
	}

}
