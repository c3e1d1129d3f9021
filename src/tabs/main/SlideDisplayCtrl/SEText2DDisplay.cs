/*
 * Shows a 2D text object on the slide view as a bitmap rendered from its text, font and style
 * settings, with optional shadow and reflection bitmaps derived from that bitmap. Construction and
 * every Update rebuild all of them, first disposing the previous ones, and reset the size fields
 * from the new bitmap. Draw places shadow, reflection and text around the object's center, each
 * rotated by its angle, then calls the base Draw.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using GalleNia.Tools;
using GalleNia.DataHandling.Objects;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	/// <summary>
	/// Summary description for SEText2DDisplay.
	/// </summary>
	internal class SEText2DDisplay : SEObjectDisplay
	{
		SEText2DObject		_data;
		
		SEFontBitmap.SEFontBitmapInfo	_image = null;
		Bitmap				_shadowTexture = null;
		Bitmap				_reflectionTexture = null;
		
		//ref_points
		const float REF_SCALE = 0.53333336f;
		
		public SEText2DDisplay ( SESlideView parent, int id, int x, int y, SEText2DObject data )
			: base(parent, id, x, y, 1)
		{
			_data = data;
			_canResize = false;
			UpdateTexture();
		}
		
		public SEText2DObject Data
		{
			get{return _data;}
			set{_data = value;}
		}
		
		public override void Update()
		{
			UpdateTexture();
			base.Update();
		}
		
		private void UpdateTexture()
		{
			CleanResources();
			
			// When a gradient is off, its second color falls back to the plain color, so
			// CreateFontImage receives the same color twice, e.g. red and red.
			Color gcol = _data.Style._color;
			if (_data.Style._gradient._enabled) gcol = _data.Style._gradient._color;
			
			Color ocol = _data.Style._outlineColor;
			if (_data.Style._outlineGradient._enabled) ocol = _data.Style._outlineGradient._color;
			
			_image = SEFontBitmap.CreateFontImage(
				_data.Text,
				_data.Font,
				_data.Style._color,
				gcol,
				_data.FontSize,
				_data.BoldItalic._bold,
				_data.BoldItalic._italic,
				_data.Style._outlineWidth, 
				_data.Style._outlineColor,
				ocol,
				_data.Opacity,
				_data.Justify,
				_data.Style._gradient._scale,
				_data.Style._outlineGradient._scale,
				_data.Style._gradient._flip,
				_data.Style._outlineGradient._flip, 
				_data.SubtypeID == 1,
				_data.LeadingZero);
			
			// Scale is reset to REF_SCALE on every rebuild, so any earlier _scale is discarded; a
			// 300-pixel-wide bitmap is drawn 300 * 0.53333336 = 160 units wide before screen
			// conversion.
			_scale = REF_SCALE;
			_w = _image._bitmapSize.Width;
			_h = _image._bitmapSize.Height;
			_rw = _w;
			_rh = _h;
			
			if (_data.Shadow)
			{
				_shadowTexture = GeneralTool.CreateShadow(_image._image);
			}
			if (_data.Reflexion)
			{
				_reflectionTexture = GeneralTool.CreateReflection(_image._image);
			}
		}
			
		public override void DrawGhost(Graphics g)
		{
			Draw(g);
		}
		
		public override void Draw(Graphics g)
		{
			// Centers the scaled bitmap on (_x, _y) in slide units, then converts to screen; e.g.
			// _x 400, _w 300, scale 0.5333 gives w = 160 and x = 400 - 80 = 320.
			int	x = (int)(_x - _w * _scale / 2);
			int	w = (int)(_w * _scale);
			int	y = (int)(_y - _h * _scale / 2);
			int	h = (int)(_h * _scale);
			
			x = _baseLocation.X + _parent.ConvertToXScreen(x);
			w = _parent.ConvertToXScreen(w);
			y = _baseLocation.Y + _parent.ConvertToYScreen(y);
			h = _parent.ConvertToYScreen(h);
			
			int extraOff = _parent.ConvertToYScreen(5);
			extraOff = (int)(extraOff * _scale);
			
			if (_data.Shadow)
			{
				// The shadow is offset down and right by extraOff; the translate and rotate are
				// undone in reverse order so the later draws start from the untransformed
				// graphics.
				g.TranslateTransform(x + w / 2 + extraOff, y + h / 2 + extraOff);
				g.RotateTransform(-_angle, MatrixOrder.Prepend);
				g.DrawImage(_shadowTexture, new Rectangle(-w / 2, -h / 2, w, h), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel);
				g.RotateTransform(_angle, MatrixOrder.Prepend);
				g.TranslateTransform(-(x + w / 2 + extraOff), -(y + h / 2 + extraOff));
			}
			
			if (_data.Reflexion)
			{ 
				// The reflection is pushed down by the height of the rotated bounding box, |sin·w|
				// + |cos·h|: at 0 degrees that is h, at 90 degrees w; it is rotated by +_angle,
				// opposite to the text.
				float s = (float)Math.Sin((float)_angle * Math.PI / 180);
				float c = (float)Math.Cos((float)_angle * Math.PI / 180);
				
				float extraInYOff = (Math.Abs(s * w) + Math.Abs(c * h));
				
				g.TranslateTransform(x + w / 2, y + h / 2 + extraInYOff);
				g.RotateTransform(_angle, MatrixOrder.Prepend);
				g.DrawImage(_reflectionTexture, new Rectangle(-w / 2, -h / 2, w, h), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel);
				g.RotateTransform(-_angle, MatrixOrder.Prepend);
				
				g.TranslateTransform(-(x + w / 2), -(y + h / 2 + extraInYOff));
			}
			
			g.TranslateTransform(x + w / 2, y + h / 2);
			g.RotateTransform(-_angle, MatrixOrder.Prepend);
			// base.Draw runs while the rotated, centered transform is still active; ResetTransform
			// then clears it for the next display.
			g.DrawImage(_image._image, -w / 2, -h / 2, w, h);
			base.Draw(g);
			g.ResetTransform();
		}
		
		public override Bitmap GetImage()
		{
			return _image._image;
		}
		
		public override void CleanResources()
		{
			if (_image != null)
			{
				_image._image.Dispose();
				_image._font.Dispose();
			}
			
			if (_shadowTexture != null)
			{
				_shadowTexture.Dispose();
			}
			if (_reflectionTexture != null)
			{
				_reflectionTexture.Dispose();
			}
		}
		
		public override void Cleanup()
		{
			if (_image != null)
			{
				_image._image.Dispose();
				_image._font.Dispose();
			}
			
			if (_shadowTexture != null)
			{
				_shadowTexture.Dispose();
			}
			if (_reflectionTexture != null)
			{
				_reflectionTexture.Dispose();
			}
		}
	}
}
