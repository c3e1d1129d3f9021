/*
 * Slide-view element that shows text rendered to a bitmap. Settings from the constructor or
 * SetDisplaySettings go to Update, which builds the text image and, when enabled, its shadow and
 * reflection images. Draw then paints these rotated about the element's centre in screen
 * coordinates. The element cannot be resized, and a scale change re-runs Update. CleanResources
 * and Cleanup release the bitmaps through SEResourceManager.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using GalleNia.Tools;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
	internal class SETextImageDisplay : SEObjectDisplay
	{
		private string _fonts;
		private string _text;
		private Bitmap _image;
        private Bitmap _shadowImage;
		private Bitmap _reflectionImage;
        private bool _shadow;
		private bool _reflection;
		/// <summary>
		/// Bit flags: 1 is bold, 2 is italic, 4 is underline.
		/// </summary>
		private int _style;
		private int _justify;
		private Color _outlineColor1 = Color.Black;
		private Color _outlineColor2 = Color.Black;
		private int _outlineWidth;
		private int _size = 20;
		private Color _color1 = Color.Gray;
		private Color _color2 = Color.Gray;

		private int _opacity = 100;

		public SETextImageDisplay(SESlideView parent, int ID, int x, int y, float scale, string fonts, string text, int style, int justify, Color c1, Color c2, bool shadow, bool reflection, int outlineWidth, Color outlineColor1, Color outlineColor2, int size, int opacity) :
			base(parent, ID, x, y, scale)
		{
			this._fonts = fonts;
			this._text = text;
			this._style = style;
			this._justify = justify;
			this._color1 = c1;
			this._color2 = c2;
            this._shadow = shadow;
            this._reflection = reflection;
			this._outlineColor1 = outlineColor1;
			this._outlineColor2 = outlineColor2;
			this._outlineWidth = outlineWidth;
			this._size = size;
			this._opacity = opacity;
			// The size follows the rendered text, so resizing is turned off and the bitmaps are
			// built right away.
			_canResize = false;

			Update();
		}

		/// <summary>
		/// Replaces every setting and re-renders at once.
		/// </summary>
		public void SetDisplaySettings(string fonts, string text, int style, int justify, Color c1, Color c2, bool shadow, bool reflection, int outlineWidth, Color outlineColor1, Color outlineColor2, int size, int opacity)
		{
			this._fonts = fonts;
			this._text = text;
			this._style = style;
			this._justify = justify;
			this._color1 = c1;
			this._color2 = c2;
			this._shadow = shadow;
			this._reflection = reflection;
			this._outlineColor1 = outlineColor1;
			this._outlineColor2 = outlineColor2;
			this._outlineWidth = outlineWidth;
			this._size = size;
			this._opacity = opacity;
			Update();
		}

        public override void Update()
		{
			// Style 5, for example, gives bold and underline but not italic.
			bool bold = (_style & 1) == 0 ? false : true;
			bool italic = (_style & 2) == 0 ? false : true;
			bool underline = (_style & 4) == 0 ? false : true;

            _image = SETextImage.CreateImage(_text, _fonts, _color1, _color2, this._size, bold, italic, underline, _justify,
				_outlineWidth, _outlineColor1, _outlineColor2, _opacity, false)._image;
			// Width-to-height ratio of the rendered text. The element's size and its _rw and _rh
			// dimensions are then set to the bitmap's pixel size.
			_format = (float)_image.Width / (float)_image.Height;

			Width = _image.Width;
			Height = _image.Height;
			_rw = _image.Width;
			_rh = _image.Height;

            // Shadow and reflection are regenerated from the new text image only when their flag
            // is on.
            if (_shadow)
            {
                _shadowImage = GeneralTool.CreateShadow(_image);
            }
            if (_reflection)
            {
                _reflectionImage = GeneralTool.CreateReflection(_image);

            }
		}

		protected override void updateScale()
		{
			Update();
		}

		public override System.Drawing.Bitmap GetImage()
		{
			return _image;
		}

		/// <summary>
		/// Positions are kept in slide units centred on _x,_y. The box is scaled, converted to
		/// screen units and offset by _baseLocation. Nothing is drawn when any converted size is
		/// zero or less.
		/// </summary>
		public override void Draw(Graphics g)
		{
			if (_image == null)
				return;
            
		    int x = (int)(_x - _w * _scale / 2.0f);
			int w = (int)(_w * _scale);

			int y = (int)(_y - _h * _scale / 2.0f);
			int h = (int)(_h * _scale);


			int rw = (int)(_rw * _scale);
			int rh = (int)(_rh * _scale);

		    // Three slide units converted on the y axis, used as both the x and y shadow offset.
		    int diff = _parent.ConvertToYScreen(3);

			x = _baseLocation.X + _parent.ConvertToXScreen(x);
			w = _parent.ConvertToXScreen(w);

			y = _baseLocation.Y + _parent.ConvertToYScreen(y);
			h = _parent.ConvertToYScreen(h);

			rw = _parent.ConvertToXScreen(rw);
			rh = _parent.ConvertToYScreen(rh);

		    if (rw > 0 && rh > 0 && w > 0 && h > 0)
		    {
		        // Draw shadow
                if (_shadow && _shadowImage != null)
                {
                    g.TranslateTransform(x+w/2+diff, y+h/2+diff);
                    g.RotateTransform(-_angle);
                    // Picks the _rw by _rh source region centred in the bitmap and stretches it
                    // into an rw by rh box around the origin, which the transforms place at the
                    // element's centre.
                    g.DrawImage(_shadowImage, new Rectangle(-rw / 2, -rh / 2, rw, rh), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel);
                    // Undoing the rotation and then the translation, in reverse order, returns the
                    // transform to its starting state before the next layer.
                    g.RotateTransform(_angle);
                    g.TranslateTransform(-(x + w / 2 + diff), -(y + h / 2 + diff));
                }

				// Draw reflection
				if (_reflection && _reflectionImage != null)
				{
					// The reflection is pushed down by the rotated box's vertical extent: at 0°
					// ilu equals rh, one height below, and at 90° it equals rw. It rotates the
					// opposite way to the text.
					float xLength = (float)Math.Sin(_angle * Math.PI / 180.0f);
					float yLength = (float)Math.Cos(_angle * Math.PI / 180.0f);
					float ilu = (float)(Math.Abs(xLength * rw) + Math.Abs(yLength * rh));
					g.TranslateTransform(x+w/2, y+h/2+ilu);
					g.RotateTransform(_angle);
					g.DrawImage(_reflectionImage, new Rectangle(-rw/2, -rh/2, rw, rh), (Width-_rw)/2, (Height-_rh)/2, _rw, _rh, GraphicsUnit.Pixel);
					g.RotateTransform(-_angle);
					g.TranslateTransform(-(x+w/2), -(y+h/2+ilu));
				}

                // This transform is left in place for base.Draw and cleared by ResetTransform
                // afterwards.
                g.TranslateTransform(x + w / 2, y + h / 2);
				g.RotateTransform(- _angle);
				g.DrawImage(_image, new Rectangle(-rw/2, -rh/2, rw, rh), (Width-_rw)/2, (Height-_rh)/2, _rw, _rh, GraphicsUnit.Pixel);
			}

			base.Draw(g);

			g.ResetTransform();
		}

		/// <summary>
		/// Draws a fixed 128 by 128 placeholder at the element's position, scaled and converted
		/// like Draw but without rotation.
		/// </summary>
		public override void DrawGhost(Graphics g)
		{
			int virtualWidth=128;
			int virtualHeight=128;

			int x = (int)(_x - virtualWidth * _scale / 2.0f);
			int w = (int)(virtualWidth * _scale);

			int y = (int)(_y - virtualHeight * _scale / 2.0f);
			int h = (int)(virtualHeight * _scale);

			x = _baseLocation.X + _parent.ConvertToXScreen(x);
			w = _parent.ConvertToXScreen(w);

			y = _baseLocation.Y + _parent.ConvertToYScreen(y);
			h = _parent.ConvertToYScreen(h);

			if (w > 0 && h >0) {
				g.DrawImage(GalleNia.Properties.Resources.ghost, x, y, w, h);
			}
		}


        /// <summary>
        /// Hands each bitmap to SEResourceManager.Clean and drops the reference, so Draw returns
        /// early until Update rebuilds the image.
        /// </summary>
        public override void CleanResources()
        {
            if (_image != null)
            {
                SEResourceManager.Clean(_image);
                _image = null;
            }
            if (_shadowImage != null)
            {
                SEResourceManager.Clean(_shadowImage);
                _shadowImage = null;
            }
            if (_reflectionImage != null)
            {
                SEResourceManager.Clean(_reflectionImage);
                _reflectionImage = null;
            }
        }


        /// <summary>
        /// Disposes the bitmaps through SEResourceManager but keeps the fields set.
        /// </summary>
        public override void Cleanup()
        {
            if (_image != null)
                SEResourceManager.Dispose(_image);
            if (_shadowImage != null)
                SEResourceManager.Dispose(_shadowImage);
            if (_reflectionImage != null)
                SEResourceManager.Dispose(_reflectionImage);
        }
    }
}
