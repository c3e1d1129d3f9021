/*
 * Base for any object placed on a slide view. It holds the object's center, its display and real
 * sizes, scale, angle, stacking and click order, and turns them into screen boxes through the
 * parent SESlideView. Drawing code moves the Graphics origin to the object's center and rotates by
 * minus the angle, so the selection overlay is drawn around the origin: a red hatched frame,
 * center dot, resize triangle, rotation arrow and click-order badge. Hit tests go the other way:
 * ConvertPoint undoes the rotation of a screen point, and the node tests check it against the same
 * screen boxes the overlay draws. Subclasses override Update, GetImage, Draw, updateScale and the
 * cleanup methods, and attribute changes call back into Update.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Drawing.Drawing2D;

using GalleNia.DataHandling;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public class SEObjectDisplay : SEObjectListener
    {
        #region SEObjectDisplay

        /// <summary>
        /// Width-to-height ratio used by ConvertPoint to fit the picture inside the display box;
        /// the default of 1 means square.
        /// </summary>
        protected float _format = 1;
        /// <summary>
        /// When false, the resize triangle is not drawn and IsOnResizeNode always returns false.
        /// </summary>
        protected bool _canResize = true;

        protected SESlideView _parent;

        /// <summary>
        /// Screen offset that is added only when drawing; the hit tests and ConvertPoint work
        /// without it.
        /// </summary>
        protected Point _baseLocation;

        /// <summary>
        /// Center of the object in slide units, before ConvertToXScreen and ConvertToYScreen.
        /// </summary>
        protected int _x;
        protected int _y;

        private int _id;

        protected float _scale;
        /// <summary>
        /// Set by ComputeRotationHandle just before each use, because it depends on the current
        /// zoom and box size.
        /// </summary>
        protected float _rotationHandleScale;

        protected string _name;
        protected bool _isSelected;

        /// <summary>
        /// _w and _h size the drawing box and ConvertPoint's frame; _rw and _rh size the selection
        /// frame and every hit test.
        /// </summary>
        protected int _w;
        protected int _h;

        protected int _rw;
        protected int _rh;

        protected int _zOrder;

        protected int _angle;

        List<Point> _trajectory = new List<Point>();

        protected int _clickOrder;

        public bool tmpFlag;

        /// <summary>
        /// Shared by all instances and created by the first constructor that finds it null.
        /// </summary>
        private static Font _font;

        public SEObjectDisplay(SESlideView parent, int id, int x, int y, float scale)
        {
            _x = x;
            _y = y;
            _id = id;
            _scale = scale;
            _isSelected = false;

            _parent = parent;

            // Fallback order: Arial, then Tahoma, then the first installed family with a regular
            // style. If none works, _font stays null and the next constructor tries again.
            if (_font == null)
            {
                try
                {
                    _font = new Font("Arial", 10);
                }
                catch (System.Exception)
                {
                    try
                    {
                        _font = new Font("Tahoma", 10);
                    }
                    catch (System.Exception)
                    {
                        FontFamily[] families = FontFamily.Families;
                        for (int i = 0; i < families.Length; i++)
                        {
                            if (families[i].IsStyleAvailable(FontStyle.Regular))
                            {
                                _font = new Font(families[i].Name, 10);
                                break;
                            }
                        }


                    }

                }
            }
        }

        public List<Point> Trajectory
        {
            set { _trajectory = value; }
            get { return _trajectory; }
        }

        public Point BaseLocation
        {
            set { _baseLocation = value; }
        }

        public int ID
        {
            get { return _id; }
        }

        public bool Selected
        {
            set { _isSelected = value; }
            get { return _isSelected; }
        }

        public int ZOrder
        {
            set { _zOrder = value; }
            get { return _zOrder; }
        }

        public int ClickOrder
        {
            set { _clickOrder = value; }
            get { return _clickOrder; }
        }

        public int X
        {
            set { _x = value; }
            get { return _x; }
        }

        public int Y
        {
            set { _y = value; }
            get { return _y; }
        }

        public float Scale
        {
            set 
            {
                // This is an exact float comparison. updateScale runs only when the value differs,
                // so setting the same scale does not make a subclass reload its images.
                bool update = (_scale != value);
                _scale = value;
                if (update)
                    updateScale();
            }
            get { return _scale; }
        }

        protected virtual void updateScale()
        {

        }

        public string Name
        {
            set
            {
                _name = value;
            }
            get { return _name; }
        }

        public int Width
        {
            set
            {
                _w = value;
            }
            get { return _w; }
        }

        public int Height
        {
            set
            {
                _h = value;
            }
            get { return _h; }
        }

        public int RealWidth
        {
            set
            {
                _rw = value;

            }
            get { return _rw; }
        }

        public int RealHeight
        {
            set
            {
                _rh = value;

            }
            get { return _rh; }
        }

        public int Angle
        {
            set { _angle = value; }
            get { return _angle; }

        }

        public bool IsSelected(int x, int y)
        {
            Point p = new Point(x, y);
            // The point is unrotated, converted back with ConvertToXFinal and tested against the
            // real-size box in slide units, with inclusive edges. For example, _x=500, _rw=200 and
            // _scale=0.5 give px=450 and pw=100, so x from 450 to 550 hits.
            p = ConvertPoint(p);
            x = p.X;
            y = p.Y;

            x = _parent.ConvertToXFinal(x);
            y = _parent.ConvertToXFinal(y);

            int px = (int)(_x - _rw * _scale / 2);
            int pw = (int)(_rw * _scale);
            int py = (int)(_y - _rh * _scale / 2);
            int ph = (int)(_rh * _scale);
            if (x >= px && x <= px + pw && y >= py && y <= py + ph)
                return true;

            return false;
        }

        public virtual Bitmap GetImage()
        {
            return null;
        }

        public virtual void DrawGhost(Graphics g)
        {
        }

        public virtual void Draw(Graphics g)
        {
            // No transform is set here. The caller must already have moved the origin to the
            // object's center and rotated it, as SEMovieDisplay.Draw does.
            _DrawSelection(g);
        }

        /// <summary>
        /// Sets its own transform from the _w,_h box center, draws the overlay, then resets every
        /// transform on the Graphics.
        /// </summary>
        public void DrawSelection(Graphics g)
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
            g.RotateTransform(-_angle);
            _DrawSelection(g);
            g.ResetTransform();
        }

        private void _DrawSelection(Graphics g)
        {
            int rx = (int)(_x - _rw * _scale / 2);
            int rw = (int)(_rw * _scale);
            int ry = (int)(_y - _rh * _scale / 2);
            int rh = (int)(_rh * _scale);

            int rendW = (int)(_rw * _scale);
            int rendH = (int)(_rh * _scale);

            rx = _parent.ConvertToXScreen(rx);
            rw = _parent.ConvertToXScreen(rw);
            ry = _parent.ConvertToYScreen(ry);
            rh = _parent.ConvertToYScreen(rh);
            
            rendW = _parent.ConvertToXScreen(rendW);
            rendH = _parent.ConvertToYScreen(rendH);

            // The top-left corner of the real-size frame, relative to the object's center at the
            // origin.
            int x = -rw / 2;
            int y = -rh / 2;

            if (_isSelected)
            {
                HatchBrush hb = new HatchBrush(HatchStyle.LargeGrid, Color.Red, Color.Transparent);

                g.DrawRectangle(new Pen(hb, 2), x, y, rw, rh);
                g.FillEllipse(hb, x + rw / 2 - 5, y + rh / 2 - 5, 10, 10);

                // Drawing Resize Node
                int hx = 20;
                // The triangle shrinks with small boxes; for example, a box 12 pixels wide gets a
                // triangle 12 pixels wide.
                if (rw < 20)
                    hx = rw;

                int hy = 20;
                if (rh < 20)
                    hy = rh;

                Point[] resizePoly = new Point[3];
                resizePoly[0].X = x + rw - hx;
                resizePoly[0].Y = y + rh;
                resizePoly[1].X = x + rw;
                resizePoly[1].Y = y + rh - hy;
                resizePoly[2].X = x + rw;
                resizePoly[2].Y = y + rh;

                if (_canResize)
                    g.FillPolygon(hb, resizePoly);

                // Recomputed on every draw, because it depends on the zoom and the current box
                // size.
                ComputeRotationHandle();
                float s = _rotationHandleScale;

                // Draw Rotation Node
                Point[] rotationPoly = new Point[14];
                // The arrow is anchored 5s right of the left edge and 40s above the bottom. Its
                // points span up to 35s across and 35s down, which keeps it inside the 40s square
                // that IsOnRotateNode tests.
                int rotX = -rw / 2 + (int)(5 * s);
                int rotY = -rh / 2 + rh - (int)(40 * s);

                rotationPoly[0].X = rotX;
                rotationPoly[0].Y = rotY + (int)(10 * s);
                rotationPoly[1].X = rotX + (int)(10 * s);
                rotationPoly[1].Y = rotY;
                rotationPoly[2].X = rotX + (int)(20 * s);
                rotationPoly[2].Y = rotY + (int)(10 * s);
                rotationPoly[3].X = rotX + (int)(15 * s);
                rotationPoly[3].Y = rotY + (int)(10 * s);
                rotationPoly[4].X = rotX + (int)(15 * s);
                rotationPoly[4].Y = rotY + (int)(15 * s);

                rotationPoly[5].X = rotX + (int)(20 * s);
                rotationPoly[5].Y = rotY + (int)(20 * s);
                rotationPoly[6].X = rotX + (int)(25 * s);
                rotationPoly[6].Y = rotY + (int)(20 * s);
                rotationPoly[7].X = rotX + (int)(25 * s);
                rotationPoly[7].Y = rotY + (int)(15 * s);

                rotationPoly[8].X = rotX + (int)(35 * s);
                rotationPoly[8].Y = rotY + (int)(25 * s);

                rotationPoly[9].X = rotX + (int)(25 * s);
                rotationPoly[9].Y = rotY + (int)(35 * s);
                rotationPoly[10].X = rotX + (int)(25 * s);
                rotationPoly[10].Y = rotY + (int)(30 * s);

                rotationPoly[11].X = rotX + (int)(15 * s);
                rotationPoly[11].Y = rotY + (int)(30 * s);

                rotationPoly[12].X = rotX + (int)(5 * s);
                rotationPoly[12].Y = rotY + (int)(20 * s);
                rotationPoly[13].X = rotX + (int)(5 * s);
                rotationPoly[13].Y = rotY + (int)(10 * s);

                g.FillPolygon(hb, rotationPoly);
            }

            // The badge is a 30x15 box in the top-left corner with the order number; zero or
            // negative orders hide it.
            if (_clickOrder > 0)
            {
                g.FillRectangle(Brushes.White, -rw / 2, -rh / 2, 30, 15);
                g.DrawRectangle(Pens.Gray, -rw / 2, -rh / 2, 30, 15);
                g.DrawString(_clickOrder.ToString(), _font, Brushes.Gray, new Point(-rw / 2 + 3, -rh / 2));
            }
        }

        public virtual SEForms.Forms.SECustomView.TCursor GetCursor(int x, int y)
        {

            Point p = new Point(x, y);
            p = ConvertPoint(p);
            x = p.X;
            y = p.Y;

            // The point is unrotated first. The resize check comes before the rotate check, and
            // both come before the move check, because the handle areas lie inside the object box.
            if (IsOnResizeNode(x, y))
                return SEForms.Forms.SECustomView.TCursor.RESIZE;
            else if (IsOnRotateNode(x, y))
                return SEForms.Forms.SECustomView.TCursor.HAND;
            else if (IsOnObject(x, y))
                return SEForms.Forms.SECustomView.TCursor.MOVE;

            return SEForms.Forms.SECustomView.TCursor.DEFAULT;
        }

        /// <summary>
        /// These DoRotation variants unrotate the point before testing. The plain IsOnResizeNode
        /// and IsOnRotateNode expect a point that has already been converted.
        /// </summary>
        public bool IsOnResizeNodeDoRotation(int x, int y)
        {
            Point p = new Point(x, y);
            p = ConvertPoint(p);
            x = p.X;
            y = p.Y;

            return IsOnResizeNode(x, y);
        }

        public bool IsOnResizeNode(int x, int y)
        {
            if (!_canResize)
                return false;

            int rx = (int)(_x - _rw * _scale / 2);
            int rw = (int)(_rw * _scale);
            int ry = (int)(_y - _rh * _scale / 2);
            int rh = (int)(_rh * _scale);

            rx = _parent.ConvertToXScreen(rx);
            rw = _parent.ConvertToXScreen(rw);
            ry = _parent.ConvertToYScreen(ry);
            rh = _parent.ConvertToYScreen(rh);

            // The test uses a 20-pixel square at the bottom-right of the screen box, with
            // exclusive bounds. For example, rx=100 and rw=200 accept x strictly between 280 and
            // 300.
            if (x < rx + rw && x > rx + rw - 20 &&
                y < ry + rh && y > ry + rh - 20)
                return true;
            return false;
        }

        public bool IsOnRotateNodeDoRotation(int x, int y)
        {
            Point p = new Point(x, y);
            p = ConvertPoint(p);
            x = p.X;
            y = p.Y;
            return IsOnRotateNode(x, y);
        }

        public bool IsOnRotateNode(int x, int y)
        {
            int rx = (int)(_x - _rw * _scale / 2);
            int rw = (int)(_rw * _scale);
            int ry = (int)(_y - _rh * _scale / 2);
            int rh = (int)(_rh * _scale);

            rx = _parent.ConvertToXScreen(rx);
            rw = _parent.ConvertToXScreen(rw);
            ry = _parent.ConvertToYScreen(ry);
            rh = _parent.ConvertToYScreen(rh);

            ComputeRotationHandle();
            // The hit area is a square of side 40 times the handle scale at the bottom-left
            // corner, matching the drawn arrow.
            if (x < rx + (40 * _rotationHandleScale) && x > rx &&
                y < ry + rh && y > ry + rh - (40 * _rotationHandleScale))
                return true;
            return false;
        }

        public bool IsOnObject(int x, int y)
        {
            int rx = (int)(_x - _rw * _scale / 2);
            int rw = (int)(_rw * _scale);
            int ry = (int)(_y - _rh * _scale / 2);
            int rh = (int)(_rh * _scale);

            rx = _parent.ConvertToXScreen(rx);
            rw = _parent.ConvertToXScreen(rw);
            ry = _parent.ConvertToYScreen(ry);
            rh = _parent.ConvertToYScreen(rh);

            if (x < rx + rw && x > rx &&
                y < ry + rh && y > ry)
                return true;
            return false;
        }

        public virtual void SetScale(int dx, int dy)
        {
            // dx and dy are the pointer's distance from the center, and negative values are
            // clamped to 5. For example, dx=100 with _rw=256 gives sx=0.78. The larger of sx and
            // sy is used, so the box reaches the farther of the two distances.
            if (dx < 0)
                dx = 5;
            if (dy < 0)
                dy = 5;

            float sx = (float)(dx) / (_rw) * 2;
            float sy = (float)(dy) / (_rh) * 2;

            if (sx > sy)
            {
                Scale = sx;
            }
            else
            {
                Scale = sy;
            }

        }

        private void ComputeRotationHandle()
        {
            int rw = (int)(_rw * _scale);
            int rh = (int)(_rh * _scale);
            rw = _parent.ConvertToXScreen(rw);
            rh = _parent.ConvertToYScreen(rh);

            // The handle scale starts at _scale*Zoom. If half the screen width is under 40 times
            // that, it becomes rw/(80*Zoom), because _scale cancels; 40 times the handle scale
            // then equals half the width. The height check runs next and overrides the width
            // result, and 0.5 is the floor. For example, _scale 1, Zoom 1 and rw 60 give 0.75.
            _rotationHandleScale = _scale * _parent.Zoom;
            if (rw / 2 < 40 * _scale * _parent.Zoom)
            {
                _rotationHandleScale = (float)(rw * _scale) / (80 * _parent.Zoom * _scale);
            }

            if (rh / 2 < 40 * _scale * _parent.Zoom)
            {
                _rotationHandleScale = (float)(rh * _scale) / (80 * _parent.Zoom * _scale);
            }

            if (_rotationHandleScale < 0.5f)
                _rotationHandleScale = 0.5f;
        }

        public virtual void Update()
        {
        }

        public virtual void Cleanup()
        {
        }

        public virtual void CleanResources()
        {
        }

        /// <summary>
        /// Listener callback: rebuilds the subclass's content, then invalidates the parent so it
        /// repaints.
        /// </summary>
        public void OnAttributeChange(SEObject obj)
        {
            Update();
            _parent.Invalidate();
        }

        public Point ConvertPoint(Point p)
        {
            int rx = (int)(_x - _w * _scale / 2);
            int rw = (int)(_w * _scale);
            int ry = (int)(_y - _h * _scale / 2);
            int rh = (int)(_h * _scale);

            rx = _parent.ConvertToXScreen(rx);
            rw = _parent.ConvertToXScreen(rw);
            ry = _parent.ConvertToYScreen(ry);
            rh = _parent.ConvertToYScreen(rh);

            int nh, nw;

            // Fits the picture's aspect ratio inside the box. For example, rw=200, rh=200 and
            // _format=2 give nh=100 and move ry down by 50. Ratios of 1 or less shrink the width
            // instead, centered horizontally.
            if (_format > 1)
            {
                nh = (int)(rw / _format);
                ry = ry + (rh - nh) / 2;
                rh = nh;
            }
            else
            {
                nw = (int)(rh * _format);
                rx = rx + (rw - nw) / 2;
                rw = nw;
            }

            int screenX = p.X;
            int screenY = p.Y;

            // Makes the point relative to the fitted box's center, which is the center the drawing
            // rotates around.
            screenX -= rx + rw / 2;
            screenY -= ry + rh / 2;

            // convert to point to image
            if (_angle == 0)
            {
                p.X = screenX;
                p.Y = screenY;
            }
            else if (screenX == 0 || screenY == 0)
            {
                p.X = screenX;
                p.Y = screenY;
            }
            else
            {
                // find alpha angle
                float alpha = (float)(_angle * Math.PI / 180); // radian
                // Since screenX is r*cos(beta), X becomes r*cos(alpha+beta) and Y becomes
                // r*sin(alpha+beta). This rotates the point by +_angle, undoing the -_angle used
                // when drawing. For example, at 90 degrees (10,10) becomes (-10,10). A zero angle,
                // or a point on either axis, skips this step, which also keeps the divisions by
                // cos(beta) and sin(beta) away from zero.
                float beta = (float)Math.Atan2(screenY, screenX);
                p.X = (int)(screenX * Math.Cos(alpha + beta) / Math.Cos(beta));
                p.Y = (int)(screenY * Math.Sin(alpha + beta) / Math.Sin(beta));
            }

            // Moves the point back to screen coordinates; _baseLocation is not added.
            p.X += rx + rw / 2;
            p.Y += ry + rh / 2;

            return p;
        }
        #endregion
    }
}
