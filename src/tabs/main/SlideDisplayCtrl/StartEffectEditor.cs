/*
 * Draws a preview beside an integer start-effect property: StartEffectConverter.GetItemImage maps
 * the value to an image, which is stretched to fill the property cell.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	internal class StartEffectEditor : UITypeEditor
	{
		public StartEffectEditor()
		{
		}
		
		public override bool GetPaintValueSupported(ITypeDescriptorContext context)
		{
			return true;
		}
		
		override public void PaintValue(PaintValueEventArgs e)
		{
			int value = (int)e.Value;
			
			Image img = StartEffectConverter.GetItemImage(value);
			
			Rectangle rect = e.Bounds;
			
			e.Graphics.DrawImage(img, rect);
		}
	}
}
