/*
 * Shows a 3D text object on the slide view as a fixed preview picture from the resources: subtype
 * 1 picks one of two countdown previews by the leading-zero flag, and any other subtype gets a
 * generic 3D text preview. Sizes are set once, at half the picture's pixel size, and Draw centers
 * and rotates the picture around the object's position.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	/// <summary>
	/// Summary description for SEText3DDisplay.
	/// </summary>
	internal class SEText3DDisplay : SEObjectDisplay
	{
		Image _image;
		
		int _subtype;
		
		float _internalScale = 0.5f;
		
		bool _leadingZero = true;
		
		public SEText3DDisplay (SESlideView parent, int ID, int x, int y, float scale, string text, int subtype, bool leadingZero)
			: base(parent, ID, x, y, scale)
		{
			_subtype = subtype;
			_leadingZero = leadingZero;
			
			if (subtype == 1)
			{
				if (_leadingZero) _image = GalleNia.Properties.Resources._3dcountdown_preview;
				else _image = GalleNia.Properties.Resources._3dcountdown_preview2;
			}
			else
			{
				_image = GalleNia.Properties.Resources._3dtext_preview;
			}
			
			_w = _image.Width;
			_h = _image.Height;
			// E.g. a 400x100 preview becomes _w 200, _h 50; the integer cast truncates, so 101
			// gives 50.
			_w = (int)(_w * _internalScale);
			_h = (int)(_h * _internalScale);
			_rw = _w;
			_rh = _h;
		}
		
		public override Bitmap GetImage()
		{
			return _image as Bitmap;
		}
		
		/// <summary>
		/// Swaps only the picture, and only for subtype 1; _w and _h keep the size computed in the
		/// constructor.
		/// </summary>
		public void SetDisplaySettings(bool leadingZero)
		{
			_leadingZero = leadingZero;
			
			if (_subtype == 1)
			{
				if (_leadingZero) _image = GalleNia.Properties.Resources._3dcountdown_preview;
				else _image = GalleNia.Properties.Resources._3dcountdown_preview2;
			}
		}
		
		public int SubType
		{
			get{return _subtype;}
		}
		
		public override void DrawGhost(Graphics g)
		{
			Draw(g);
		}
		
		public override void Draw(Graphics g)
		{
			int x = (int)(_x - _w * _scale / 2);
			int w = (int)(_w * _scale);
			int y = (int)(_y - _h * _scale / 2);
			int h = (int)(_h * _scale);
			
			x = _baseLocation.X + _parent.ConvertToXScreen(x);
			w = _parent.ConvertToXScreen(w);
			y = _baseLocation.Y + _parent.ConvertToYScreen(y);
			h = _parent.ConvertToYScreen(h);
			
			
			g.TranslateTransform(x + w / 2, y + h / 2);
			g.RotateTransform(-_angle, MatrixOrder.Prepend);
			g.DrawImage(_image, -w / 2, -h / 2, w, h);
				
			base.Draw(g);
			g.ResetTransform();
		}
		
		public override void Cleanup()
		{
			if (_image != null) _image.Dispose();
		}
	}
}
