/*
 * Shows a prerendered button bitmap in the slide editor, with optional reflection and opacity. The
 * bitmap is handed in through the constructor or SetImage. Update then takes the display width,
 * height and aspect ratio from it and rebuilds the reflection when that is enabled. Draw maps the
 * object's slide position and size to screen pixels and rotates around the centre. It paints the
 * reflection below and the image on top.
 */
using System;
using GalleNia.Tools;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    class SEButtonDisplay : SEObjectDisplay
    {
        private System.Drawing.Bitmap _image;
        private System.Drawing.Bitmap _reflectionImage;
        private bool _reflection;
        private int _opacity = 100;

        /// <summary>
        /// Face size as given by the caller, kept apart from the bitmap size, which also includes
        /// border and shadow.
        /// </summary>
        private int _buttonWidth;
        private int _buttonHeight;

        /// <summary>
        /// RealWidth and RealHeight start as the bitmap size, which is read at once, so image must
        /// not be null.
        /// </summary>
        public SEButtonDisplay(SESlideView parent, int ID, int x, int y, int w, int h, float scale, System.Drawing.Bitmap image,
                                    bool reflection, int opacity)
            : base(parent, ID, x, y, scale)
        {
            RealWidth = image.Width;
            RealHeight = image.Height;
            _image = image;
            _reflection = reflection;
            _opacity = opacity;

            _buttonWidth = w;
            _buttonHeight = h;

            Update();
        }

        public int ButtonWidth
        {
            get
            {
                return _buttonWidth;
            }
        }

        public int ButtonHeight
        {
            get
            {
                return _buttonHeight;
            }
        }


        /// <summary>
        /// Disposes the previous bitmap, takes ownership of the new one, and refreshes size and
        /// reflection.
        /// </summary>
        public void SetImage(System.Drawing.Bitmap image, int bw, int bh)
        {
            if (_image != null)
                _image.Dispose();

            _buttonWidth = bw;
            _buttonHeight = bh;

            _image = image;

            Update();
        }

        public void SetDisplaySettings(bool reflection, int opacity)
        {
            _reflection = reflection;
            _opacity = opacity;

            Update();
        }

        /// <summary>
        /// Width and Height always follow the bitmap. The reflection is rebuilt only while it is
        /// enabled; turning it off leaves the old reflection bitmap in place, and Draw skips it.
        /// </summary>
        public override void Update()
        {
            _format = _image.Width / (float)_image.Height;

            Width = _image.Width;
            Height = _image.Height;

            if (_reflection == true)
            {

                if (_reflectionImage != null)
                    _reflectionImage.Dispose();

                _reflectionImage = GeneralTool.CreateReflection(_image);
            }
        }

        protected override void updateScale()
        {
            Update();
        }

        /// <summary>
        /// Drag distances are measured from the centre, so they are doubled for the full size and
        /// divided by the scale, e.g. dx 50 at scale 0.5 gives RealWidth 200. Negative drags leave
        /// the size unchanged.
        /// </summary>
        public override void SetScale(int dx, int dy)
        {
            if (dx < 0)
                return;
            if (dy < 0)
                return;

            RealWidth = (int)(dx * 2 / _scale);
            RealHeight = (int)(dy * 2 / _scale);
        }


        public override System.Drawing.Bitmap GetImage()
        {
            return _image;
        }



        public override void Draw(System.Drawing.Graphics g)
        {
            try
            {
                if (_image == null)
                    return;

                // dx, dy, w and h describe the box centred on (_x, _y) in slide units, while nw
                // and nh are the scaled real size used as the destination size.
                int dx = (int)(_x - _w * _scale / 2);
                int w = (int)(_w * _scale);
                int dy = (int)(_y - _h * _scale / 2);
                int h = (int)(_h * _scale);
                int nw = (int)(_rw * _scale);
                int nh = (int)(_rh * _scale);

                dx = _baseLocation.X + _parent.ConvertToXScreen(dx);
                w = _parent.ConvertToXScreen(w);
                dy = _baseLocation.Y + _parent.ConvertToYScreen(dy);
                h = _parent.ConvertToYScreen(h);
                nw = _parent.ConvertToXScreen(nw);
                nh = _parent.ConvertToYScreen(nh);

                int blur = _parent.ConvertToYScreen(5);

                if (nw > 0 && nh > 0 && w > 0 && h > 0)
                {
                    System.Drawing.Imaging.ImageAttributes ia = null;
                    // A ColorMatrix with Matrix33 set scales every pixel's alpha, e.g. opacity 60
                    // multiplies it by 0.6. At 100 or above no attributes are passed.
                    if (_opacity < 100)
                    {
                        var matrix = new System.Drawing.Imaging.ColorMatrix();
                        matrix.Matrix33 = _opacity / 100f;
                        ia = new System.Drawing.Imaging.ImageAttributes();
                        ia.SetColorMatrix(matrix);
                    }

                    if (_reflection == true)
                    {

                        if (_reflectionImage != null)
                        {
                            // dl is the height of the rotated image's bounding box, which moves
                            // the reflection down to start just below that box.
                            float deltaX = (float)System.Math.Sin(_angle * System.Math.PI / 180);
                            float deltaY = (float)System.Math.Cos(_angle * System.Math.PI / 180);
                            float dl = System.Math.Abs(deltaX * nw) + System.Math.Abs(deltaY * nh);
                            g.TranslateTransform(dx + w / 2, dy + h / 2 + dl);
                            g.RotateTransform(_angle);
                            // The source is the centred _rw by _rh part of the bitmap, so a real
                            // size smaller than the bitmap crops equally from both sides.
                            g.DrawImage(_reflectionImage, new System.Drawing.Rectangle(-nw / 2, -nh / 2, nw, nh),
                                        (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh, System.Drawing.GraphicsUnit.Pixel, ia);
                            g.RotateTransform(-_angle);
                            g.TranslateTransform(-(dx + w / 2), -(dy + h / 2 + dl));
                        }
                    }

                    g.TranslateTransform(dx + w / 2, dy + h / 2);
                    g.RotateTransform(-_angle);

                    g.DrawImage(_image, new System.Drawing.Rectangle(-nw / 2, -nh / 2, nw, nh), (Width - _rw) / 2, (Height - _rh) / 2, _rw, _rh,
                                System.Drawing.GraphicsUnit.Pixel, ia);
                }

                // The base drawing runs in the rotated frame, and the transform is reset
                // afterwards for the next object.
                base.Draw(g);

                g.ResetTransform();
            }
            catch (Exception e)
            {
                // The exception is written to the log and not rethrown.
                Tools.Log.WriteInFile("SEButtonDisplay::Draw exception: " + e.Message);
            }
        }

        /// <summary>
        /// Draws a fixed 128 by 128 placeholder resource centred on the object, scaled and
        /// converted to screen pixels like the real image.
        /// </summary>
        public override void DrawGhost(System.Drawing.Graphics g)
        {
            int R = 128;
            int Rh = 128;

            int dx = (int)(_x - R * _scale / 2);
            int w = (int)(R * _scale);
            int dy = (int)(_y - Rh * _scale / 2);
            int h = (int)(Rh * _scale);

            dx = _baseLocation.X + _parent.ConvertToXScreen(dx);
            w = _parent.ConvertToXScreen(w);
            dy = _baseLocation.Y + _parent.ConvertToYScreen(dy);
            h = _parent.ConvertToYScreen(h);

            if (w > 0 && h > 0)
            {
                g.DrawImage(Properties.Resources.ghost, dx, dy, w, h);
            }
        }

        /// <summary>
        /// Passes both bitmaps to SEResourceManager.Clean and drops the references, so later Draw
        /// calls return at once.
        /// </summary>
        public override void CleanResources()
        {
            if (_image != null)
            {
                SEResourceManager.Clean(_image);
                _image = null;
            }

            if (_reflectionImage != null)
            {
                SEResourceManager.Clean(_reflectionImage);
                _reflectionImage = null;
            }
        }

        /// <summary>
        /// Passes the bitmaps to SEResourceManager.Dispose but, unlike CleanResources, keeps the
        /// references.
        /// </summary>
        public override void Cleanup()
        {
            if (_image != null)
                SEResourceManager.Dispose(_image);

            if (_reflectionImage != null)
                SEResourceManager.Dispose(_reflectionImage);
        }
    }
}
