/*
 * Draws a fixed cube preview picture as a slide object that can be placed, scaled and rotated. The
 * constructor uses the preview image's pixel size as both the display size and the real size. Draw
 * converts the object's centre and scaled size to screen units through the parent view and rotates
 * about that centre. The base class then draws over the picture under the same transform.
 */
using System.Windows.Forms;
using System.Drawing;
using OrderedPropertyGrid;
using System.Drawing.Imaging;
using GalleNia.Tools;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    class SECubeDisplay : SEObjectDisplay
    {
        public SECubeDisplay(SESlideView parent, int ID, int x, int y, float scale)
            : base(parent, ID, x, y, scale)
        {
            _image = GalleNia.Properties.Resources.cube_preview;
            _w = _image.Width;
            _h = _image.Height;
            _rw = _image.Width;
            _rh = _image.Height;
        }

        private Image _image;

        public override Bitmap GetImage()
        {
            return _image as Bitmap;
        }

        public override void DrawGhost(Graphics g)
        {
            int imageWidth = 128;
            int imageHeight = 128;
            // Centres a fixed 128 by 128 ghost on _x,_y. With _x 400 and _scale 0.5, the box
            // starts at 400 - 32 = 368 and is 64 wide before conversion to screen units.
            int w = (int)(_x - (imageWidth * _scale) / 2);
            int ww = (int)(imageWidth * _scale);
            int h = (int)(_y - (imageHeight * _scale) / 2);
            int wh = (int)(imageHeight * _scale);
            w = _baseLocation.X + _parent.ConvertToXScreen(w);
            ww = _parent.ConvertToXScreen(ww);
            h = _baseLocation.Y + _parent.ConvertToYScreen(h);
            wh = _parent.ConvertToYScreen(wh);
            g.DrawImage(Properties.Resources.ghost, w, h, ww, wh);
        }

        public override void Draw(Graphics g)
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
            ImageAttributes imageAttributes = null;

            // Rotation happens about the object's screen centre, so the destination rectangle is
            // placed around the origin. The transform stays active until ResetTransform runs after
            // base.Draw.
            g.TranslateTransform(w + ww / 2, h + wh / 2);
            g.RotateTransform(-_angle);
            g.DrawImage(_image, new Rectangle(-rww / 2, -rwh / 2, rww, rwh), (Width - _rw)/2, (Height - _rh) / 2, _rw, _rh, GraphicsUnit.Pixel, imageAttributes);

            base.Draw(g);
            g.ResetTransform();
        }

        public override void Cleanup()
        {
            if (_image != null)
                _image.Dispose();
        }
    }
}
