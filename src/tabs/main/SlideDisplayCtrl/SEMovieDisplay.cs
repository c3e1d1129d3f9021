/*
 * Shows a movie item on a slide as a still key image, with an optional drop shadow, reflection,
 * opacity and a video badge. The constructors, the Filename setter, SetDisplaySettings and scale
 * changes all store their values and then call Update. Update picks the image path and fetches the
 * picture, shadow and reflection bitmaps from SEResourceManager. It then resizes the object to
 * match the picture. Draw paints shadow, reflection, picture and badge in that order around the
 * object's center, using the inherited position, scale and angle, and ends with the base selection
 * overlay. CleanResources and Cleanup hand the three bitmaps back to SEResourceManager.
 */
using System;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

using GalleNia.Tools;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    internal class SEMovieDisplay : SEObjectDisplay
    {
        /// <summary>
        /// Requested size for the first image fetch. Update then replaces Width, Height and the
        /// real sizes with the size of the bitmap it gets back.
        /// </summary>
        const int MOVIE_WIDTH = 256;
        const int MOVIE_HEIGHT = 256;

        private string _filename;

        private Bitmap _image;
        /// <summary>
        /// The shadow and reflection bitmaps are fetched only while their flags are on; Draw reads
        /// them only under the same flags.
        /// </summary>
        private Bitmap _shadowImage;
        private Bitmap _reflectionImage;

        private bool _shadow;
        private bool _reflection;
        private int _borderMode;
        private bool _showIcon;
        private int _filter;

        /// <summary>
        /// Opacity as a percentage; Draw applies alpha blending only when it is below 100.
        /// </summary>
        private int _opacity = 100;

        public SEMovieDisplay(SESlideView parent, int ID, int x, int y, float scale,
                string filename, int borderMode, bool shadow, bool reflection, int opacity) :
            base(parent, ID, x, y, scale)
        {
            Width = MOVIE_WIDTH;
            Height = MOVIE_HEIGHT;
            RealWidth = MOVIE_WIDTH;
            RealHeight = MOVIE_HEIGHT;
            _filename = filename;

            _borderMode = borderMode;
            _shadow = shadow;
            _reflection = reflection;

            _opacity = opacity;

            Update();

        }

        /// <summary>
        /// Same as the first constructor, but the caller gives the requested size and the filter
        /// instead of the 256x256 default and filter 0.
        /// </summary>
        public SEMovieDisplay(SESlideView parent, int ID, int x, int y, float scale,
            string filename, int borderMode, bool shadow, bool reflection, int opacity, int w, int h, int filter) :
            base(parent, ID, x, y, scale)
        {
            Width = w;
            Height = h;
            RealWidth = w;
            RealHeight = h;
            _filename = filename;

            _borderMode = borderMode;
            _shadow = shadow;
            _reflection = reflection;
            _filter = filter;
            _opacity = opacity;

            Update();
        }

        public string Filename
        {
            get { return _filename; }
            set
            {
                _filename = value;
                Update();

                _format = (float)_image.Width / (float)_image.Height;

                Width = _image.Width;
                Height = _image.Height;
            }
        }

        public void SetDisplaySettings(bool shadow, bool reflection, int borderMode, int filter, int opacity)
        {
            _shadow = shadow;
            _reflection = reflection;
            _borderMode = borderMode;

            _filter = filter;

            _opacity = opacity;

            Update();
        }

        public Image Image
        {
            get { return _image; }
            // The "as Bitmap" cast turns any Image that is not a Bitmap into null, and Draw then
            // paints nothing.
            set { _image = value as Bitmap; }
        }

        public override void Update()
        {
            string fullImageName = _filename;

            Log.WriteInFile("SEMovieDisplay::_filename:" + _filename);

            // An empty filename loads the "<TEMPLATE_MOVIE>" placeholder by name and hides the
            // video badge; any other path shows the badge.
            if (_filename != string.Empty)
            {
                // If it is a movie. load the key image.
                string tpath = _filename;
                // The extension test is case-insensitive through ToLower, and only these three
                // extensions are swapped. For example, "Clip.AVI" becomes "Clip_5.png"; every
                // other path is loaded as given.
                if (tpath.ToLower().EndsWith(".avi") ||
                    tpath.ToLower().EndsWith(".wmv") ||
                    tpath.ToLower().EndsWith(".mov"))
                {
                    // for replace video by key image
                    tpath = tpath.Substring(0, tpath.Length - 4) + "_5.png";
                }

                fullImageName = tpath;
                Log.WriteInFile("SEMovieDisplay::_filename:" + tpath);

                // The resource manager takes the height before the width. The requested size is
                // the current real size, which is the constructor size on the first call.
                _image = SEResourceManager.GetImage(tpath, RealHeight, RealWidth, _scale, false, _borderMode, _filter);
                _showIcon = true;

            }

            else
            {
                fullImageName = "<TEMPLATE_MOVIE>";
                _image = SEResourceManager.GetImage(fullImageName, RealHeight, RealWidth, _scale, false, _borderMode, _filter);
                _showIcon = false;
            }
            // These size reads need GetImage to return a bitmap. For example, a 320x240 result
            // gives _format 1.333 and sets all four sizes to 320x240.
            _format = (float)_image.Width / (float)_image.Height;
            Width = _image.Width;
            Height = _image.Height;
            RealWidth = _image.Width;
            RealHeight = _image.Height;
            
            // Shadow and reflection are requested after the real sizes have been updated, so they
            // are built at the same size as the picture and from the same name, including the
            // template name.
            if (_shadow)
            {
                _shadowImage = SEResourceManager.GetShadow(fullImageName, RealHeight, RealWidth, _scale, false, _borderMode, 0, Color.White, _filter);
            }
            if (_reflection)
            {
                _reflectionImage = SEResourceManager.GetReflection(fullImageName, RealHeight, RealWidth, _scale, false, _borderMode, 0, Color.White, _filter);
            }
        }

        /// <summary>
        /// The base Scale setter calls this only when the scale actually changes, so every bitmap
        /// is re-fetched at the new scale.
        /// </summary>
        protected override void updateScale()
        {
            Update();
        }


        public override Bitmap GetImage()
        {
            return _image;
        }

        public override void DrawGhost(Graphics g)
        {
            // The ghost always covers a fixed 128x128 area in slide units times the scale,
            // whatever the picture's size.
            int w = 128;
            int h = 128;

            int x = (int)(_x - w * _scale / 2);
            int vW = (int)(w * _scale);

            int y = (int)(_y - h * _scale / 2);
            int vH = (int)(h * _scale);

            x = _baseLocation.X + _parent.ConvertToXScreen(x);
            vW = _parent.ConvertToXScreen(vW);

            y = _baseLocation.Y + _parent.ConvertToYScreen(y);
            vH = _parent.ConvertToYScreen(vH);

            g.DrawImage(GalleNia.Properties.Resources.ghost, x, y, vW, vH);
        }

        public override void Draw(Graphics g)
        {
            if (_image == null)
                return;

            // This box is centered on _x,_y in slide units. It is then turned into screen pixels
            // by the parent, and _baseLocation is added to move it to the view's origin.
            int x = (int)(_x - _w * _scale / 2);
            int w = (int)(_w * _scale);
            int y = (int)(_y - _h * _scale / 2);
            int h = (int)(_h * _scale);

            int rw = (int)(_rw * _scale);
            int rh = (int)(_rh * _scale);

            x = _baseLocation.X + _parent.ConvertToXScreen(x);
            w = _parent.ConvertToXScreen(w);
            y = _baseLocation.Y + _parent.ConvertToYScreen(y);
            h = _parent.ConvertToYScreen(h);

            rw = _parent.ConvertToXScreen(rw);
            rh = _parent.ConvertToYScreen(rh);

            // The shadow is shifted 5 slide units down and right; the Y conversion is used for
            // both directions.
            int offset = _parent.ConvertToYScreen(5);

            ImageAttributes attributes = null;
            if (_opacity < 100) // Opacity
            {
                // This is an identity color matrix except for the alpha term. For example,
                // _opacity 60 multiplies every pixel's alpha by 0.6. At 100 or more, attributes
                // stays null and the bitmaps are drawn unchanged.
                float[][] atts = { new float[]{1, 0, 0, 0, 0},
                                   new float[]{0, 1, 0, 0, 0},
                                   new float[]{0, 0, 1, 0, 0},
                                   new float[]{0, 0, 0, 0, 0},
                                   new float[]{0, 0, 0, 0, 1}
                };
                //                    M33
                atts[3][3] = _opacity / 100f;

                ColorMatrix colorMatrix = new ColorMatrix(atts);
                attributes = new ImageAttributes();

                attributes.SetColorMatrix(colorMatrix);
            }

            if (_shadow)
            {
                // The transform moves the origin to the shadow's center and rotates it there. The
                // two calls after the draw undo this in reverse order, so the reflection and the
                // picture start from an untransformed Graphics.
                g.TranslateTransform(x + w / 2 + offset, y + h / 2 + offset);
                g.RotateTransform(-_angle);
                // The source rectangle crops the centered _rw x _rh region of the bitmap. Update
                // makes Width equal RealWidth, so this offset stays 0 until the sizes are changed
                // by other code.
                g.DrawImage(_shadowImage, new Rectangle(-w / 2, -h / 2, w, h), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel, attributes);
                g.RotateTransform(_angle);
                g.TranslateTransform(-(x + w / 2 + offset), -(y + h / 2 + offset));
            }
            if (_reflection)
            {
                // tailHeight is the vertical extent of the rotated picture: h at angle 0 and w at
                // 90 degrees. The reflection is centered that far below the picture's center, so
                // it sits directly underneath. It is rotated by +_angle, the opposite of the
                // picture, as a mirror image would be.
                float height = (float)(Math.Sin( ((float)_angle * Math.PI) / 180) * w);
                float width = (float)(Math.Cos( ((float)_angle * Math.PI) / 180) * h);
                float tailHeight = Math.Abs(height) + Math.Abs(width);

                g.TranslateTransform(x + w / 2, y + h / 2 + tailHeight);
                g.RotateTransform(_angle);
                g.DrawImage(_reflectionImage, new Rectangle(-w / 2, -h / 2, w, h), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel, attributes);
                g.RotateTransform(-_angle);
                g.TranslateTransform(-(x + w / 2), -(y + h / 2 + tailHeight));
            }

            // This transform is left in place for the badge and for base.Draw, which draws the
            // selection around the origin. ResetTransform at the end clears it.
            g.TranslateTransform(x + w / 2, y + h / 2);
            g.RotateTransform(-_angle);
            g.DrawImage(_image, new Rectangle(-rw / 2, -rh / 2, rw, rh), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel, attributes);

            if (_showIcon)
            {
                // The badge appears only when the on-screen width is above 100 pixels. It is drawn
                // with its top-left corner 24 pixels up and left of the center.
                if (w > 100)
                    g.DrawImage(_icon, -24, -24);
            }

            base.Draw(g);
            g.ResetTransform();
        }

        /// <summary>
        /// Returns the bitmaps to the resource manager and clears the fields, so Draw paints
        /// nothing until Update runs again.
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
        /// Unlike CleanResources, this passes the bitmaps to Dispose but leaves the fields set.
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

        /// <summary>
        /// One badge image is shared by all instances.
        /// </summary>
        private static Image _icon = GalleNia.Properties.Resources.video;
    }
}
