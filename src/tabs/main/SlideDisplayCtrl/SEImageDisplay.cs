/*
 * Represents a picture on a slide and draws it with an optional drop shadow, reflection, border
 * outline and opacity. Each constructor and each settings change stores its parameters and calls
 * Update. Update fetches the scaled bitmap from SEResourceManager, plus the shadow and reflection
 * bitmaps when they are enabled, and takes Width, Height and the aspect ratio from the result.
 * Draw paints shadow, reflection and picture in that order around the object's screen centre, so
 * the picture ends up on top. CleanResources and Cleanup release the three bitmaps through the
 * resource manager.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using OrderedPropertyGrid;
using System.Drawing.Imaging;
using GalleNia.Tools;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    class SEImageDisplay : SEObjectDisplay
    {
        private const int IMAGE_WIDTH = 48;
        private const int IMAGE_HEIGHT = 48;

        private string _filename;
        private Bitmap _image;
        private Bitmap _shadowImage;
        private Bitmap _reflectionImage;
        private bool _shadow;
        private bool _reflection;

        private int _borderMode;
        private int _outlineWidth;
        private Color _outlineColor = Color.Black;
        private int _opacity = 100;

        public SEImageDisplay(SESlideView parent, int ID, int x, int y, float scale, string filename, int rw, int rh, bool shadow, bool reflection, int borderMode, int outlineWidth, Color outlineColor, int opacity)
            : base(parent, ID, x, y, scale)
        {
            RealWidth = rw;
            RealHeight = rh;
        
            _filename = filename;
            _borderMode = borderMode;
            _shadow = shadow;
            _reflection = reflection;
            _outlineColor = outlineColor;
            _outlineWidth = outlineWidth;
            _opacity = opacity;
            Update();
        }

        /// <summary>
        /// This overload uses the 48 by 48 constants as both display and real size until Update
        /// replaces Width and Height with the loaded bitmap's size.
        /// </summary>
        public SEImageDisplay(SESlideView parent, int ID, int x, int y, float scale, string filename, bool shadow, bool reflection, int borderMode, int outlineWidth, Color outlineColor, int opacity)
            : base(parent, ID, x, y, scale)
        {
            Width = IMAGE_WIDTH;
            Height = IMAGE_HEIGHT;

            RealWidth = IMAGE_WIDTH;
            RealHeight = IMAGE_HEIGHT;
            _filename = filename;
            _borderMode = borderMode;
            _shadow = shadow;
            _reflection = reflection;
            _outlineColor = outlineColor;
            _outlineWidth = outlineWidth;
            _opacity = opacity;
            Update();
        }

                
        /// <summary>
        /// Changes the source and its real size together and reloads, so callers need no separate
        /// Update.
        /// </summary>
        public void SetFilename(string fn, int rw, int rh)
        {
            _filename = fn;
            _rw = rw;
            _rh = rh;
            Update();
        }

        public void SetDisplaySettings(bool shadow, bool reflection, int borderMode, int outlineWidth, Color outlineColor, int opacity)
        {
            _shadow = shadow;
            _reflection = reflection;
            _borderMode = borderMode;
            _outlineWidth = outlineWidth;
            _outlineColor = outlineColor;
            _opacity = opacity;
            Update();
        }
        
        public override void Update()
        {
            // Only a name ending in .jpg, in any letter case, is loaded without transparency;
            // every other extension, and a null name, keeps transparency.
            bool trans = true;
            if (_filename != null && (_filename.ToLower().EndsWith(".jpg")))
                trans = false;

            string filename;
            filename = _filename;
            // An empty name loads the placeholder image at 48 by 48, and further down takes that
            // image's size as the real size too.
            if (_filename == string.Empty)
            {
                filename = "<TEMPLATE_IMAGE>";
                _rw = 48;
                _rh = 48;
            }

            _image = SEResourceManager.GetImage(filename, _rh, _rw, _scale, trans, _borderMode, _outlineWidth, _outlineColor, 0);
            // Aspect ratio of the fetched bitmap; for example, 200 by 100 gives 2.0.
            _format = (float)_image.Width / (float)_image.Height;
            Width = _image.Width;
            Height = _image.Height;
            if (_filename == string.Empty)
            {
                RealHeight = Height;
                RealWidth = Width;
            }
            // Shadow and reflection bitmaps are fetched only while their flags are on. Turning a
            // flag off leaves the old bitmap in place, and Draw checks the flag as well.
            if (_shadow == true)
                _shadowImage = SEResourceManager.GetShadow(filename, _rh, _rw, _scale, trans, _borderMode, _outlineWidth, _outlineColor, 0);
            if (_reflection == true)
                _reflectionImage = SEResourceManager.GetReflection(filename, _rh, _rw, _scale, trans, _borderMode, _outlineWidth, _outlineColor, 0);
        }

        /// <summary>
        /// A scale change reloads every bitmap at the new _scale.
        /// </summary>
        protected override void updateScale()
        {
            Update();
        }

        public override Bitmap GetImage()
        {
            return _image;
        }

        public override void Draw(Graphics g)
        {
            try
            {
                if (_image == null)
                    return;
                int w = (int)(_x - (_w * _scale) / 2);
                int ww = (int)(_w * _scale);
                int h = (int)(_y - (_h * _scale) / 2);
                int wh = (int)(_h * _scale);
                int rww = (int)(_rw * _scale);
                int rwh = (int)(_rh * _scale);
                w = _baseLocation.X + _parent.ConvertToXScreen(w);
                ww = _parent.ConvertToXScreen(ww);
                h = _baseLocation.Y + _parent.ConvertToYScreen(h);
                wh = _parent.ConvertToYScreen(wh);
                rww = _parent.ConvertToXScreen(rww);
                rwh = _parent.ConvertToYScreen(rwh);
                // The shadow offset is five view units, converted with the Y factor and used on
                // both axes.
                int shadeOffset = _parent.ConvertToYScreen(5);
                // Skips all image drawing when any converted size rounds to zero or below, but
                // base.Draw and the reset still run.
                if (rww > 0 && rwh > 0 && ww > 0 && wh > 0)
                {
                    ImageAttributes imageAttributes = null;
                    // Matrix33 scales the alpha channel, so opacity 40 draws at 0.4. The same
                    // attributes apply to shadow, reflection and picture, and at 100 or above no
                    // attributes are used.
                    if (_opacity < 100)
                    {
                        ColorMatrix colorMatrix = new ColorMatrix();
                        colorMatrix.Matrix33 = _opacity / 100f;

                        imageAttributes = new ImageAttributes();
                        imageAttributes.SetColorMatrix(colorMatrix);
                    }

                    if (_shadow == true && _shadowImage != null)
                    {
                        g.TranslateTransform(w + ww / 2 + shadeOffset, h + wh / 2 + shadeOffset);
                        g.RotateTransform(-_angle);
                        g.DrawImage(_shadowImage, new Rectangle(-rww / 2, -rwh / 2, rww, rwh), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel, imageAttributes);
                        // Undoing the rotation and then the translation restores the untouched
                        // transform before the reflection is drawn.
                        g.RotateTransform(_angle);

                        g.TranslateTransform(-(w + ww / 2 + shadeOffset), -(h + wh / 2 + shadeOffset));
                    }

                    if (_reflection == true && _reflectionImage != null)
                    {
                        float sin = (float)Math.Sin(_angle * Math.PI / 180);
                        float cos = (float)Math.Cos(_angle * Math.PI / 180);

                        // rotated extend
                        float r = Math.Abs(sin * rww) + Math.Abs(cos * rwh);
                        // r is the height of the picture's rotated bounding box, so the
                        // reflection's centre sits that far below the picture's centre: rwh at
                        // angle 0 and rww at 90 degrees. The reflection turns by +_angle, the
                        // mirror of the picture's -_angle.
                        g.TranslateTransform(w + ww / 2, h + wh / 2 + r);
                        g.RotateTransform(_angle);
                        g.DrawImage(_reflectionImage, new Rectangle(-rww / 2, -rwh / 2, rww, rwh), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel, imageAttributes);
                        g.RotateTransform(-_angle);
                        g.TranslateTransform(-(w + ww / 2), -(h + wh / 2 + r));
                    }

                    // The picture is drawn last so it covers the shadow and reflection, and its
                    // transform stays active for base.Draw.
                    g.TranslateTransform(w + ww / 2, h + wh / 2);
                    g.RotateTransform(-_angle);
                    g.DrawImage(_image, new Rectangle(-rww / 2, -rwh / 2, rww, rwh), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel, imageAttributes);

                }
                base.Draw(g);
                g.ResetTransform();
            }
            catch (Exception e)
            {
                // Any drawing error is only written to the log file, so the exception does not
                // leave Draw.
                Log.WriteInFile("SEImageDisplay::Draw exception: " + e.Message);
            }
        }

        public override void DrawGhost(Graphics g)
        {
            int imageWidth = 128;
            int imageHeight = 128;
            int w = (int)(_x - (imageWidth * _scale) / 2);
            int ww = (int)(imageWidth * _scale);
            int h = (int)(_y - (imageHeight * _scale) / 2);
            int wh = (int)(imageHeight * _scale);
            w = _baseLocation.X + _parent.ConvertToXScreen(w);
            ww = _parent.ConvertToXScreen(ww);
            h = _baseLocation.Y + _parent.ConvertToYScreen(h);
            wh = _parent.ConvertToYScreen(wh);

            // Unlike the cube version, this skips the ghost when the converted size is zero or
            // less.
            if (ww > 0 && wh > 0)
            {
                g.DrawImage(Properties.Resources.ghost, w, h, ww, wh);
            }

        }

        /// <summary>
        /// Hands each bitmap back through SEResourceManager.Clean and nulls the field, so Draw
        /// returns early until the next Update fetches new bitmaps.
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
        /// Passes each bitmap to SEResourceManager.Dispose but keeps the references.
        /// </summary>
        public override void Cleanup()
        {
            if (_image != null)
            {
                SEResourceManager.Dispose(_image);
            }

            if (_shadowImage != null)
            {
                SEResourceManager.Dispose(_shadowImage);
            }

            if (_reflectionImage != null)
            {
                SEResourceManager.Dispose(_reflectionImage);
            }
        }
    }
}
