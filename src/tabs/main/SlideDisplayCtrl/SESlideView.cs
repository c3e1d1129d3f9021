/*
 * Renders an editable slide canvas and turns mouse, keyboard and drag-drop input into listener
 * notifications. AddObject builds one display object per document object, keeps _objects ordered
 * by ZOrder, and RefreshObject copies later document changes onto the matching display.
 * CreatePreview does the painting: background colour, background and foreground images in one of
 * several layout modes, grid, objects, a dimmed margin, a border image and the trajectory overlay.
 * OnPaint, GetPreview and GetBackground call it with different flags, and GetThumbnail paints on
 * its own path. Paint code and mouse code share _zoom and _innerLocation; the export methods
 * change these fields for a moment and then put them back. In trajectory mode the mouse edits the
 * Trajectory point list of the selected object instead of moving, rotating or scaling it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Timers;
using System.Drawing.Text;
using SEForms.Clipboard;
using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.DataHandling.Objects;
using GalleNia.Properties;
using GalleNia.SEControls.SEPropertyGrid.Editors;
using GalleNia.Tools;
using Application = SEForms.Forms.SEApplication;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public class SESlideView : SECustomView, DragDropListener
    {
        /// <summary>
        /// Screen offset of the slide's top-left corner inside the control. The Size setter centres
        /// the slide with it, and every mouse handler subtracts it first. GetPreview and
        /// GetBackground set it to (0,0) while they render and then restore it.
        /// </summary>
        private Point _innerLocation;

        /// <summary>
        /// When true, clicks add, drag and delete points of the selected object's Trajectory, and
        /// painting adds a white veil and the path curve.
        /// </summary>
        private bool _editTrajectoryMode;
        /// <summary>
        /// Chooses which document effect is edited: 0 StartEffect, 1 EndEffect, 2 AnimEffect. The
        /// same numbering is used by SetEditTrajectoryMode, DrawTrajectory and the trajectory
        /// context menu.
        /// </summary>
        private int _editTrajectoryEffect;
        private bool _editTrajectorySpline = true;
        private bool _editTrajectoryAngleFollow;
        /// <summary>
        /// Fires every 100 ms so the animated preview object moves along the path. Its handler does
        /// nothing unless trajectory mode and preview are both on.
        /// </summary>
        private readonly SETimer _trajectoryRedrawTimer = new SETimer();
        private bool _editTrajectoryPreviewAnimation;
        /// <summary>
        /// Set when a right-button press has removed a point, so the matching release does not also
        /// open the trajectory context menu. Every press clears it.
        /// </summary>
        private bool _editTrajectoryJustDeleted;

        /// <summary>
        /// Slide size in slide units. ConvertToXScreen and ConvertToYScreen turn it into screen
        /// pixels.
        /// </summary>
        private int _width = 1024;
        private int _height = 768;

        /// <summary>
        /// When false, StickOnGrid returns its input unchanged.
        /// </summary>
        private bool _stickOnGrid;

        /// <summary>
        /// Screen pixels per slide unit. 0 means fit the slide to the control, as resolved by
        /// GetAutoZoom.
        /// </summary>
        private float _zoom = 1f;
        /// <summary>
        /// Grid step in slide units. It sets the spacing of the minor grid lines; major lines fall
        /// every eight steps, and StickOnGrid snaps to multiples of it.
        /// </summary>
        private int _gridSize = 8;

        /// <summary>
        /// Pointer offset from the grabbed object's screen position, recorded at press time.
        /// Dragging keeps this offset, so the object does not jump to put its origin under the
        /// cursor.
        /// </summary>
        private int _dxClick;
        private int _dyClick;
        /// <summary>
        /// OnMouseDown raises 0 to 1 and sets 2 after a normal-mode press; OnMouseUp sets it back
        /// to 0.
        /// </summary>
        private int _clickStatus; // 0=null, 1=press, 2=moving

        private SEObjectDisplay _selected;
        private bool _isMoving;
        private bool _isRotating;
        /// <summary>
        /// Index in the selected Trajectory of the point being dragged, or -1. Index 0 is never
        /// dragged.
        /// </summary>
        private int _trajectoryMovingIndex = -1;
        private bool _isTrajectoryPointMoving;

        /// <summary>
        /// OnDoubleClick sets this to 2. Each later mouse-up takes one off and returns early, and
        /// OnMouseMove does nothing while it is above zero.
        /// </summary>
        private int _doubleClick;

        /// <summary>
        /// True between a press and its release. OnMouseUp ignores releases that have no recorded
        /// press.
        /// </summary>
        private bool _mouseDown;

        /// <summary>
        /// Private copy made by setBGImage and disposed by cleanBG. Modes: 0 centre, 1 tile, 2
        /// stretch, 3 crop and scale.
        /// </summary>
        private Image _bgImage;
        private int _bgImageMode;

        /// <summary>
        /// Foreground counterpart of _bgImage. Paint code handles modes 0 to 2 only; mode 3 draws
        /// nothing.
        /// </summary>
        private Image _fgImage;
        private int _fgImageMode;

        /// <summary>
        /// Images returned by SEResourceManager.GetImage, kept so CleanResources can pass them to
        /// SEResourceManager.Clean. They are not used for drawing.
        /// </summary>
        private Image _bgImageResource;
        private Image _fgImageResource;

        /// <summary>
        /// Press position relative to the slide origin, in screen pixels. A left release at exactly
        /// this point counts as a plain click, and a move that lands exactly on it is ignored.
        /// </summary>
        private Point _lastLocation;

        private readonly List<SESlideViewListener> _listeners = new List<SESlideViewListener>();
        /// <summary>
        /// Stretched over the slide rectangle in CreatePreview and GetThumbnail with TileFlipXY
        /// wrapping.
        /// </summary>
        private Image _borderImage;

        /// <summary>
        /// Mask passed to GeneralTool.ApplyAlpha, both for the thumbnail and for the centred
        /// background image.
        /// </summary>
        private Image _alphaImage;
        /// <summary>
        /// Drawing order: later entries are painted over earlier ones, and GetObject hit-tests from
        /// the end so the topmost object wins.
        /// </summary>
        private readonly List<SEObjectDisplay> _objects = new List<SEObjectDisplay>();
        /// <summary>
        /// Width-to-height ratio set through Ratio. GetPreview uses it to crop its output height,
        /// and stretch mode uses it to size the background.
        /// </summary>
        private float _ratio;

        private Color _backColor;


        /// <summary>
        /// Builds the view with the slide origin at (0,0), registers drag-drop and keyboard input,
        /// and starts the trajectory redraw timer. The timer runs from the start but only repaints
        /// while its conditions hold.
        /// </summary>
        public SESlideView()
        {
            _innerLocation.X = 0;
            _innerLocation.Y = 0;
            Log.WriteInFile("SESlideView(1)");
            InitializeComponent();
            BackColor = Color.White;
            Log.WriteInFile("SESlideView(2)");
            // The preview-animation preference is read from the registry with a default of true.
            // Menu item 3 of the trajectory context menu writes it back.
            _editTrajectoryPreviewAnimation = Registry.GetBool("ShowTrajectoryPreview", true);
            _trajectoryRedrawTimer.Interval = 100;
            _trajectoryRedrawTimer.Tick += _trajectoryRedrawTimer_Tick;
            _trajectoryRedrawTimer.Enabled = true;
        }

        /// <summary>
        /// Switches trajectory editing on or off and stores the effect choice, the spline flag and
        /// the angle-follow flag. If an object is selected, the document object with the same ID is
        /// found and the chosen effect's _pathKeyframes is assigned to the selection's Trajectory.
        /// An effect value outside 0 to 2 leaves Trajectory as it was.
        /// </summary>
        public void SetEditTrajectoryMode(bool value, int effect, bool spline, bool angleFollow)
        {
            _editTrajectoryMode = value;
            _editTrajectoryEffect = effect;
            _editTrajectorySpline = spline;
            _editTrajectoryAngleFollow = angleFollow;
            // Any point drag still in progress is dropped, because its index may not belong to the
            // newly assigned path.
            _isTrajectoryPointMoving = false;
            // With no selection the method returns here, so the flags change without a repaint.
            if (SelectedObject == null)
                return;
            foreach (SEObject e in MainForm.Instance().getCurrentDoc().Objects)
                if (e.ID == SelectedObject.ID)
                {
                    if (effect == 0)
                        SelectedObject.Trajectory = e.StartEffect._pathKeyframes;
                    if (effect == 1)
                        SelectedObject.Trajectory = e.EndEffect._pathKeyframes;
                    if (effect == 2)
                        SelectedObject.Trajectory = e.AnimEffect._pathKeyframes;
                    break;
                }
            Invalidate();
        }

        /**
         * 
         * SETTER/GETTERS
         * 
         */
        public Color BackColor
        {
            // Write-only. The value is kept in _backColor, which fills the slide area in the
            // thumbnail and when painting without the grid.
            set
            {
                _backColor = value;
                Invalidate();
            }
        }

        public int BannerWidth
        {
            get { return _width; }
            set
            {
                _width = value;
                Invalidate();
            }
        }

        public int BannerHeight
        {
            get { return _height; }
            set
            {
                _height = value;
                Invalidate();
            }
        }

        public int Zoom
        {
            // The float is truncated: a fractional zoom such as the thumbnail's 0.0635 reads back
            // as 0, and 0 also means fit-to-control.
            get { return (int) _zoom; }
            set
            {
                // Only whole zoom steps can be set from outside. Setting 0 selects the automatic
                // fit in GetAutoZoom.
                _zoom = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Non-negative values are stored as they are. -1 to -4 select preset ratios, and any other
        /// negative value leaves _ratio unchanged but still repaints.
        /// </summary>
        public float Ratio
        {
            set
            {
                if (value < 0)
                {
                    if (value == -1)
                    {
                        // Code -1 derives the ratio from the screen and raises it to at least
                        // 1.3333334. For example, a 1280x1024 screen gives 1.25, which becomes
                        // 1.3333334, while 1920x1080 gives 1.7777778, which is kept.
                        int sh = Application.ScreenHeight;
                        int sw = Application.ScreenWidth;
                        _ratio = (float) sw/sh;
                        if (_ratio < 1.3333334f)
                            _ratio = 1.3333334f;
                    }
                    else if (value == -2)
                        _ratio = 1.3333334f;
                    else if (value == -3)
                        _ratio = 1.6f;
                    else if (value == -4)
                        _ratio = 1.7777778f;
                }
                else
                    _ratio = value;
                Invalidate();
            }
        }

        public int Selected
        {
            // Returns the ID of the selected display, or -1 when nothing is selected.
            get
            {
                if (_selected == null)
                    return -1;
                return _selected.ID;
            }
        }

        public SEObjectDisplay SelectedObject
        {
            get { return _selected; }
        }

        /// <summary>
        /// Disposes only the private background and foreground copies. The resource-manager images
        /// in _bgImageResource and _fgImageResource are left for CleanResources.
        /// </summary>
        private void cleanBG()
        {
            if (_bgImage != null)
            {
                _bgImage.Dispose();
                _bgImage = null;
            }
            if (_fgImage != null)
            {
                _fgImage.Dispose();
                _fgImage = null;
            }
        }

        /// <summary>
        /// Stores the two given references and repaints. Either one may be null, which turns that
        /// overlay off.
        /// </summary>
        public void setBorderImage(Image border, Image alpha)
        {
            _borderImage = border;
            _alphaImage = alpha;
            Invalidate();
        }

        /// <summary>
        /// Loads the background and foreground files through the resource manager and keeps, for
        /// each, a bitmap of the requested size cut from the centre of the source. For example, a
        /// 1200x900 source with w=1024 and h=768 gives x=88 and y=66, so source pixels 88..1111 by
        /// 66..833 are copied. A null or empty path leaves that layer empty after cleanBG, and its
        /// mode keeps its old value.
        /// </summary>
        public void setBGImage(string img, int w, int h, int mode, string fimg, int fw, int fh, int fmode)
        {
            // Both layers are cleared even when only one path is given.
            cleanBG();
            if (img != null && img != string.Empty)
            {
                Image image = SEResourceManager.GetImage(GeneralTool.AddFullPath(img));

                _bgImage = new Bitmap(w, h);
                Graphics g = Graphics.FromImage(_bgImage);
                // The offsets are negative when the source is smaller than the requested size.
                int x = (image.Width - w)/2;
                int y = (image.Height - h)/2;
                g.DrawImage(image, new Rectangle(0, 0, w, h), new Rectangle(x, y, w, h), GraphicsUnit.Pixel);
                g.Dispose();

                // The reference is kept for a later SEResourceManager.Clean, even though
                // SEResourceManager.Dispose is called on it right after the crop has been drawn.
                _bgImageResource = image;
                SEResourceManager.Dispose(image);

                _bgImageMode = mode;
            }
            if (fimg != null && fimg != string.Empty)
            {
                // Same centre crop as the background, using fw and fh.
                Image image = SEResourceManager.GetImage(GeneralTool.AddFullPath(fimg));
                _fgImage = new Bitmap(fw, fh);
                Graphics g = Graphics.FromImage(_fgImage);
                int x = (image.Width - fw)/2;
                int y = (image.Height - fh)/2;
                g.DrawImage(image, new Rectangle(0, 0, fw, fh), new Rectangle(x, y, fw, fh), GraphicsUnit.Pixel);
                g.Dispose();

                _fgImageResource = image;
                SEResourceManager.Dispose(image);

                _fgImageMode = fmode;
            }
            Invalidate();
        }

        /// <summary>
        /// Uses an image that is already in memory as the background, with the layout mode bmode.
        /// It stores a Clone, so the caller keeps ownership of img. The foreground is still loaded
        /// from a file.
        /// </summary>
        public void setBGImage(Image img, int bmode, string fimg, int fw, int fh, int fmode)
        {
            cleanBG();
            // img must not be null; Clone is called on it without a check.
            _bgImage = (Image) img.Clone();
            _bgImageMode = bmode;

            if (_fgImage != null)
            {
                _fgImage.Dispose();
                _fgImage = null;
            }
            if (fimg != null && fimg != string.Empty)
            {
                Image image = SEResourceManager.GetImage(GeneralTool.AddFullPath(fimg));
                _fgImage = new Bitmap(fw, fh);
                Graphics g = Graphics.FromImage(_fgImage);
                int x = (image.Width - fw)/2;
                int y = (image.Height - fh)/2;
                g.DrawImage(image, new Rectangle(0, 0, fw, fh), new Rectangle(x, y, fw, fh), GraphicsUnit.Pixel);
                g.Dispose();

                _fgImageResource = image;
                SEResourceManager.Dispose(image);

                _fgImageMode = fmode;
            }
            Invalidate();
        }

        /// <summary>
        /// Same as the overload with a mode argument, with the background layout fixed to mode 0
        /// (centre).
        /// </summary>
        public void setBGImage(Image img, string fimg, int fw, int fh, int fmode)
        {
            cleanBG();
            _bgImage = (Image) img.Clone();
            _bgImageMode = 0;

            if (_fgImage != null)
            {
                _fgImage.Dispose();
                _fgImage = null;
            }
            if (fimg != null && fimg != string.Empty)
            {
                Image image = SEResourceManager.GetImage(GeneralTool.AddFullPath(fimg));
                _fgImage = new Bitmap(fw, fh);
                Graphics g = Graphics.FromImage(_fgImage);
                int x = (image.Width - fw)/2;
                int y = (image.Height - fh)/2;
                g.DrawImage(image, new Rectangle(0, 0, fw, fh), new Rectangle(x, y, fw, fh), GraphicsUnit.Pixel);
                g.Dispose();

                _fgImageResource = image;
                SEResourceManager.Dispose(image);

                _fgImageMode = fmode;
            }
            Invalidate();
        }

        /**
         * Forcer le redraw de la courbe si l'animation du path est affichée
         */

        private void _trajectoryRedrawTimer_Tick(object sender, EventArgs e)
        {
            if (!_editTrajectoryMode)
                return;
            if (!_editTrajectoryPreviewAnimation)
                return;
            Invalidate();
        }

        /// <summary>
        /// Calls Cleanup on each display before emptying the list, then repaints.
        /// </summary>
        public void CleanAll()
        {
            foreach (SEObjectDisplay d in _objects)
                d.Cleanup();
            _objects.Clear();
            Invalidate();
        }

        /// <summary>
        /// Builds the display class that matches TypeID: 0 Text2D, 1 movie, 2 image, 3 Text3D, 4
        /// cube, 5 text image, 8 button. Any other TypeID adds nothing. The new display copies
        /// z-order, angle and click order from the document object, then the list is re-sorted and
        /// listeners are told.
        /// </summary>
        public void AddObject(SEObject o)
        {
            int id = o.TypeID;
            SEObjectDisplay od = null;
            switch (id)
            {
                case 0:
                    // Each cast assumes the runtime type matches TypeID; a mismatch throws
                    // InvalidCastException.
                    SEText2DObject t2do = (SEText2DObject) o;
                    od = new SEText2DDisplay(this, t2do.ID, t2do.X, t2do.Y, t2do);
                    break;
                case 1:
                    SEMovieObject mo = (SEMovieObject) o;
                    od = new SEMovieDisplay(this, o.ID, o.X, o.Y, o.Scale, mo.Filename, mo.Outline, mo.Shadow, 
                                            mo.Reflexion, mo.Opacity, mo.MovieWidth, 
                                            mo.MovieHeight, mo.Filter);
                    break;

                case 2:
                    SEImageObject imo = (SEImageObject) o;
                    od = new SEImageDisplay(this, o.ID, o.X, o.Y, o.Scale, imo.Filename, imo.RealWidth, imo.RealHeight,
                                            imo.Shadow, imo.Reflexion, imo.Outline, imo.OutlineWidth, imo.OutlineColor, imo.Opacity);
                    break;

                case 3:
                    SEText3DObject t3do = (SEText3DObject) o;
                    od = new SEText3DDisplay(this, o.ID, o.X, o.Y, o.Scale, t3do.Text, t3do.SubtypeID, t3do.LeadingZero);
                    break;

                case 4:
                    od = new SECubeDisplay(this, o.ID, o.X, o.Y, o.Scale);
                    break;

                case 5:
                    SETextImageObject to = (SETextImageObject) o;

                    // Without a gradient, the second fill colour repeats the first. For example,
                    // Color red with the gradient off passes red, red; with the gradient on and
                    // _color blue it passes red, blue. The outline colours follow the same rule.
                    Color c = to.Color;
                    Color c2 = c;
                    Color c3 = to.OutlineColor;
                    Color c4 = c3;
                    if (to.Gradient._enabled)
                        c2 = to.Gradient._color;
                    if (to.OutlineGradient._enabled)
                        c4 = to.OutlineGradient._color;

                    SETextImageDisplay ti = new SETextImageDisplay(this, to.ID, to.X, to.Y, to.Scale, to.Font, to.Text,
                                                                   to.Style, to.Justify,
                                                                   c, c2, to.Shadow,
                                                                   to.Reflexion,
                                                                   to.OutlineWidth, c3, c4, to.Size, to.Opacity);
                    od = ti;
                    break;

                case 8:
                    SEButtonObject btno = (SEButtonObject) o;
                    SEButtonDisplay bti = new SEButtonDisplay(this, o.ID, o.X, o.Y, btno.Width, btno.Height, o.Scale,
                                                              btno.CreateButton(), btno.Reflexion, btno.Opacity);
                    od = bti;
                    break;
            }

            if (od != null)
            {
                od.ZOrder = o.ZOrder;
                od.Angle = o.Angle;
                // A negative StartOffset becomes a positive click order, and zero or positive
                // becomes 0. For example, StartOffset -3 gives ClickOrder 3.
                if (o.StartOffset < 0)
                    od.ClickOrder = -o.StartOffset;
                else
                    od.ClickOrder = 0;
                _objects.Add(od);
                Invalidate();
                // Re-sorting runs after every add, so callers can add objects in any order.
                refreshFromZOrder();
            }
        }

        /// <summary>
        /// Sorts _objects by ZOrder with a selection sort that uses tmpFlag to mark objects already
        /// taken. Because the test is a strict less-than, objects with equal ZOrder keep their list
        /// order. It then makes the values distinct and sends the resulting list to each listener's
        /// OnUpdateZOrder.
        /// </summary>
        private void refreshFromZOrder()
        {
            var v1 = new List<SEObjectDisplay>();
            var v2 = new List<SEObjectDisplay>();

            for (int i = 0; i < _objects.Count; i++)
            {
                _objects[i].tmpFlag = true;
                v1.Add(_objects[i]);
            }

            for (int i = 0; i < v1.Count; i++)
            {
                // Precondition: every ZOrder must be below this sentinel, or no object is picked
                // and ii stays -1.
                int minZ = 999999998;
                int ii = -1;
                for (int j = 0; j < v1.Count; j++)
                {
                    if (v1[j].ZOrder < minZ && v1[j].tmpFlag)
                    {
                        ii = j;
                        minZ = v1[j].ZOrder;
                    }
                }
                v2.Add(v1[ii]);
                v1[ii].tmpFlag = false;
            }

            _objects.Clear();
            for (int i = 0; i < v2.Count; i++)
            {
                _objects.Add(v2[i]);
            }
            // When an object repeats the previous ZOrder, it and every object after it move up by
            // one. For example, 2,2,5 becomes 2,3,6, and 1,1,1 becomes 1,2,2 and then 1,2,3.
            int oldZ = 0;
            for (int i = 0; i < _objects.Count; i++)
            {
                int newZ = _objects[i].ZOrder;
                if (i > 0 && newZ == oldZ)
                {
                    for (int j = i; j < _objects.Count; j++)
                    {
                        _objects[j].ZOrder = _objects[j].ZOrder + 1;
                    }
                }
                oldZ = _objects[i].ZOrder;
            }

            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnUpdateZOrder(_objects);
            }
        }

        /// <summary>
        /// Renumbers ZOrder as 0..n-1 in list order. toFront and toBack rely on this after moving
        /// an object in the list.
        /// </summary>
        private void refreshZOrder()
        {
            for (int i = 0; i < _objects.Count; i++)
            {
                _objects[i].ZOrder = i;
            }
        }

        /// <summary>
        /// Returns the live list. Changes made by the caller affect painting and hit testing
        /// directly.
        /// </summary>
        public List<SEObjectDisplay> getObjectList()
        {
            return _objects;
        }

        /// <summary>
        /// Copies position, scale, z-order, angle and click order from the document object onto the
        /// display with the same ID, then pushes the type-specific settings. Only the fields shown
        /// below are refreshed. The list is not re-sorted here, so a changed ZOrder only affects
        /// drawing order after the next refreshFromZOrder.
        /// </summary>
        public void RefreshObject(SEObject o)
        {
            foreach (SEObjectDisplay od in _objects)
            {
                if (o.ID == od.ID)
                {
                  
                    od.Scale = o.Scale;
                    od.X = o.X;
                    od.Y = o.Y;
                    od.ZOrder = o.ZOrder;
                    od.Angle = o.Angle;
                    if (o.StartOffset < 0)
                        od.ClickOrder = -o.StartOffset;
                    else
                        od.ClickOrder = 0;
                    switch (o.TypeID)
                    {
                        case 0:
                            // Text2D displays re-read their own data through Update instead of
                            // taking values from here.
                            SEText2DDisplay t2do = (SEText2DDisplay)od;
                            t2do.Update();
                            break;
                        case 1:
                            SEMovieDisplay mdo = (SEMovieDisplay) od;
                            SEMovieObject mo = (SEMovieObject) o;
                            mdo.Filename = mo.Filename;
                            mdo.SetDisplaySettings(mo.Shadow, mo.Reflexion, mo.Outline, mo.Filter, mo.Opacity);
                            break;

                        case 2:
                            SEImageDisplay imdo = (SEImageDisplay) od;
                            SEImageObject imo = (SEImageObject) o;
                            imdo.SetFilename(imo.Filename, imo.RealWidth, imo.RealHeight);
                            imdo.SetDisplaySettings(imo.Shadow, imo.Reflexion, imo.Outline, imo.OutlineWidth, imo.OutlineColor, imo.Opacity);
                            break;

                        case 3:
                            SEText3DDisplay t3do = (SEText3DDisplay)od;
                            SEText3DObject t3o = (SEText3DObject)o;
                            t3do.SetDisplaySettings(t3o.LeadingZero);
                            break;

                        // Cubes need nothing beyond the shared fields set above.
                        case 4:
                            break;

                        case 5:
                            SETextImageDisplay ti = (SETextImageDisplay) od;
                            SETextImageObject to = (SETextImageObject) o;
                            // Same colour rules as in AddObject: the second fill or outline colour
                            // repeats the first unless the matching gradient is enabled.
                            Color c = to.Color;
                            Color c2 = c;
                            if (to.Gradient._enabled)
                                c2 = to.Gradient._color;
                            Color c3 = to.OutlineColor;
                            Color c4 = c3;
                            if (to.OutlineGradient._enabled)
                                c4 = to.OutlineGradient._color;
                            ti.SetDisplaySettings(to.Font, to.Text, to.Style, to.Justify, c, c2, to.Shadow,
                                                  to.Reflexion,
                                                  to.OutlineWidth, c3, c4, to.Size, to.Opacity);
                            break;
                        case 8:
                            SEButtonDisplay bti = (SEButtonDisplay)od;
                            SEButtonObject btno = (SEButtonObject)o;
                            // A new button image is built each time from the document object, and
                            // the size is passed along with it.
                            bti.SetImage(btno.CreateButton(), btno.Width, btno.Height);
                            bti.SetDisplaySettings(btno.Reflexion, btno.Opacity);
                            break;
                    }
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Listeners are called in the order they were added. Nothing here checks for duplicates,
        /// so a listener added twice is called twice.
        /// </summary>
        public void AddListener(SESlideViewListener listener)
        {
            _listeners.Add(listener);
        }

        /// <summary>
        /// Renders a 1024x768 bitmap at zoom 1 with the slide at (0,0). It shows background,
        /// images, objects and the border image, but no grid, selection or dimmed margin. When
        /// _ratio gives a height below 768, the middle band is cut out. For example, _ratio
        /// 1.7777778 gives h=576, and drawing at y=-96 keeps source rows 96 to 671.
        /// </summary>
        public Bitmap GetPreview()
        {
            var bmp = new Bitmap(1024, 768);
            Graphics g = Graphics.FromImage(bmp);
            Point oldPos = _innerLocation;
            _innerLocation.X = 0;
            _innerLocation.Y = 0;
            // Flags: objects on, grid off, zoom forced to 1, selection hidden, margin dimming off.
            CreatePreview(g, true, false, true, false, false);
            // Restored so the on-screen layout and mouse mapping are unchanged after the export.
            _innerLocation = oldPos;
            g.Dispose();

            int w = 1024;
            int h = (int) (w/_ratio);
            // A ratio at or below 1.3333334 gives h >= 768, and the full bitmap is returned.
            if (h < 768)
            {
                var bmp2 = new Bitmap(w, h);
                Graphics g2 = Graphics.FromImage(bmp2);
                g2.DrawImageUnscaled(bmp, 0, -(768 - h)/2);
                g2.Dispose();
                bmp.Dispose();
                return bmp2;
            }

            return bmp;
        }

        /// <summary>
        /// Paints a 70x64 thumbnail of the slide, fitted inside it and centred. It uses its own
        /// drawing code instead of CreatePreview: background and images go onto one bitmap, objects
        /// onto another, and both are combined with the border and alpha mask. _zoom is set to the
        /// thumbnail scale while objects draw themselves, then restored.
        /// </summary>
        public Bitmap GetThumbnail()
        {
            int thumbW = 70;
            int thumbH = 64;
            float realRatio = _ratio;
            // The aspect ratio is taken from the slide size; the _ratio value assigned just above
            // is overwritten.
            realRatio = (float) _width/_height;

            int w, h;
            int posW, posH;
            // Landscape slides get a width of 65; portrait and square slides get a height of 55.
            // For example, 1024x768 gives realRatio 1.3333, w=65, h=48, posW=1 and posH=8.
            if (realRatio > 1)
            {
                w = 65;
                h = (int) (w/realRatio);
                // A height of at least 1 keeps the Bitmap constructor valid for very wide slides.
                if (h == 0) h = 1;

                posW = 1;
                posH = (thumbH - h)/2;
            }
            else
            {
                h = 55;
                w = (int) (h*realRatio);
                if (w == 0) w = 1;

                posH = 2;
                posW = (thumbW - w)/2;
            }

            // Scale from slide units to thumbnail pixels; for a 1024-wide slide it is 65/1024,
            // about 0.0635.
            float z = (float) w/_width;
            var outSize = new Size(w, h);
            var outPos = new Point(0, 0);


            var outBitmap = new Bitmap(thumbW, thumbH);
            var innerBitmap = new Bitmap(w, h);
            var zoomBitmap = new Bitmap(outSize.Width, outSize.Height);

            Graphics foutGraphics = Graphics.FromImage(outBitmap);
            Graphics finnerGraphics = Graphics.FromImage(innerBitmap);
            Graphics fzoomGraphics = Graphics.FromImage(zoomBitmap);
            fzoomGraphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

            float oldZoom = _zoom;
            // Object Draw methods work through ConvertToXScreen and ConvertToYScreen, so changing
            // _zoom makes them draw at thumbnail scale.
            _zoom = z;

            Brush br;

            Color col = _backColor;
            br = new SolidBrush(col);
            finnerGraphics.FillRectangle(br, 0, 0, w, h);

            if (_bgImage != null)
            {
                switch (_bgImageMode)
                {
                    case 0: // centre
                        // Centre mode: the image is scaled by z and centred. One pixel is added to
                        // each drawn size.
                        int x = (int) ((w - _bgImage.Width*z)/2);
                        int y = (int) ((h - _bgImage.Height*z)/2);
                        int w1 = (int) (_bgImage.Width*z);
                        int h1 = (int) (_bgImage.Height*z);
                        finnerGraphics.DrawImage(_bgImage, x, y, w1 + 1, h1 + 1);
                        break;
                    case 1: // tile
                        int w3 = (int) (_bgImage.Width*z);
                        int h3 = (int) (_bgImage.Height*z);
                        // Clamping tiles to at least 1 pixel avoids dividing by zero in the offset
                        // below when the image shrinks to nothing.
                        if (w3 == 0) w3 = 1;
                        if (h3 == 0) h3 = 1;
                        // dx is (w/2) modulo the tile width, and tiling starts at -dx. For
                        // example, w=65 and w3=20 give dx=12, so tiles start at -12, 8, 28 and 48.
                        int dx = w/2 - w/2/w3*w3;
                        int dy = h/2 - h/2/h3*h3;
                        for (int xx = -dx; xx < w; xx += w3)
                            for (int yy = -dy; yy < h; yy += h3)
                                finnerGraphics.DrawImage(_bgImage, xx, yy, w3 + 1, h3 + 1);
                        break;
                    case 2: // stretch
                        finnerGraphics.DrawImage(_bgImage, 0, 0, w, h);
                        break;
                    case 3: // crop & scale
                        // Crop and scale takes the smaller of the two image-to-slide ratios, so
                        // the image covers the whole slide and the overflow is centred. For
                        // example, a 2048x1024 image on a 1024x768 slide gives ratios 2 and 1.333;
                        // 1.333 is used, so the image covers 1536x768 slide units.
                        float ratio = (float) _bgImage.Width/_width;
                        float ratio2 = (float) _bgImage.Height/_height;
                        if (ratio2 < ratio)
                            ratio = ratio2;
                        float z2 = z/ratio;
                        int posX = (int) ((w - _bgImage.Width*z2)/2);
                        int posY = (int) ((h - _bgImage.Height*z2)/2);
                        int w2 = (int) (_bgImage.Width*z2);
                        int h2 = (int) (_bgImage.Height*z2);
                        finnerGraphics.DrawImage(_bgImage, posX, posY, w2, h2);
                        break;
                }
            }

            if (_fgImage != null)
            {
                switch (_fgImageMode)
                {
                    case 0: // centre
                        int posX = (int) ((w - _fgImage.Width*z)/2);
                        int posY = (int) ((h - _fgImage.Height*z)/2);
                        int w1 = (int) (_fgImage.Width*z);
                        int h1 = (int) (_fgImage.Height*z);
                        finnerGraphics.DrawImage(_fgImage, posX, posY, w1, h1);
                        break;
                    case 1: // tile
                        int w3 = (int) (_fgImage.Width*z);
                        int h3 = (int) (_fgImage.Height*z);
                        // Foreground tiling uses the same offset rule as the background, without
                        // the 1-pixel clamp.
                        int dx = w/2 - w/2/w3*w3;
                        int dy = h/2 - h/2/h3*h3;
                        for (int x = -dx; x < w; x += w3)
                            for (int y = -dy; y < h; y += h3)
                                finnerGraphics.DrawImage(_fgImage, x, y, w3 + 1, h3 + 1);
                        break;
                    case 2: // stretch
                        finnerGraphics.DrawImage(_fgImage, 0, 0, w, h);
                        break;
                }
            }


            // Flat object types are drawn first and cubes and Text3D objects second, so the latter
            // appear on top whatever their ZOrder.
            foreach (SEObjectDisplay o in _objects)
            {
                if (o is SEImageDisplay || o is SETextImageDisplay || o is SEMovieDisplay || o is SEText2DDisplay ||
                    o is SEButtonDisplay)
                {
                    // Objects are drawn relative to (0,0) on the separate object bitmap.
                    // BaseLocation stays at this value until the next CreatePreview sets it again.
                    o.BaseLocation = new Point(0, 0);
                    bool sel = o.Selected;
                    // Draw is given an unselected object with ClickOrder 0. The real values are
                    // restored straight after drawing.
                    o.Selected = false;
                    int co = o.ClickOrder;
                    o.ClickOrder = 0;
                    o.Draw(fzoomGraphics);
                    o.ClickOrder = co;
                    o.Selected = sel;
                }
            }

            foreach (SEObjectDisplay o in _objects)
            {
                if (o is SECubeDisplay || o is SEText3DDisplay)
                {
                    o.BaseLocation = new Point(0, 0);
                    bool sel = o.Selected;
                    o.Selected = false;
                    int co = o.ClickOrder;
                    o.ClickOrder = 0;
                    o.Draw(fzoomGraphics);
                    o.ClickOrder = co;
                    o.Selected = sel;
                }
            }

            finnerGraphics.Dispose();
            fzoomGraphics.Dispose();

            // The background bitmap goes first and the object bitmap is drawn over it at the same
            // position.
            foutGraphics.DrawImageUnscaled(innerBitmap, posW, posH);
            foutGraphics.DrawImage(zoomBitmap, new Rectangle(posW, posH, outSize.Width, outSize.Height), 0, outPos.Y,
                                   w, h, GraphicsUnit.Pixel);

            innerBitmap.Dispose();
            zoomBitmap.Dispose();

            if (_borderImage != null)
            {
                var imageAttributes = new ImageAttributes();
                imageAttributes.SetWrapMode(WrapMode.TileFlipXY);

                // TileFlipXY wrapping is used while stretching the border across the slide
                // rectangle.
                foutGraphics.DrawImage(_borderImage, new Rectangle(posW, posH, outSize.Width, outSize.Height), 0,
                                       0, _borderImage.Width, _borderImage.Height, GraphicsUnit.Pixel, imageAttributes);
            }
            foutGraphics.Dispose();
            // The zoom is restored before the alpha mask is applied, because nothing after this
            // point converts coordinates.
            _zoom = oldZoom;
            // ApplyAlpha returns the bitmap that replaces outBitmap.
            if (_alphaImage != null)
                outBitmap = GeneralTool.ApplyAlpha(outBitmap, _alphaImage as Bitmap, posW, posH, outSize.Width,
                                                   outSize.Height);


            return outBitmap;
        }

        /// <summary>
        /// Editor painting: grid, live zoom, selection handles and the dimmed margin outside the
        /// slide.
        /// </summary>
        protected override void OnPaint(Graphics g)
        {
            CreatePreview(g, true, true, false, true, true);
        }

        /// <summary>
        /// Paints the whole control. drawObjects turns objects on or off, drawGrid draws the grid
        /// and skips the back-colour fill, disableZoom paints at zoom 1, selectedObject shows
        /// selection and enables the trajectory overlay, and drawBlackBorder dims the area outside
        /// the slide. Each image mode mirrors the thumbnail logic but works in slide units and
        /// converts each value to the screen.
        /// </summary>
        private void CreatePreview(Graphics g, bool drawObjects, bool drawGrid, bool disableZoom, bool selectedObject, bool drawBlackBorder)
        {
            var imageAttributes = new ImageAttributes();
            imageAttributes.SetWrapMode(WrapMode.TileFlipXY);

            float oldZoom = _zoom;
            // The zoom is forced only for the slide content; it is restored before the trajectory
            // overlay is drawn.
            if (disableZoom)
                _zoom = 1;

            Brush br;
            br = new SolidBrush(SESkin.BGColor);
            // The whole control is first filled with the skin colour. The slide back colour is
            // laid on top only when the grid is off.
            g.FillRectangle(br, 0, 0, Size.Width, Size.Height);

            Color cb = _backColor;
            var bcBrush = new SolidBrush(cb);

            if (!drawGrid)
                g.FillRectangle(bcBrush, _innerLocation.X, _innerLocation.Y, ConvertToXScreen(_width),
                                ConvertToYScreen(_height));


            if (_bgImage != null)
            {
                switch (_bgImageMode)
                {
                    case 0: // centre
                        
                        {
                            int x = ConvertToXScreen((_width - _bgImage.Width)/2);
                            int y = ConvertToYScreen((_height - _bgImage.Height)/2);
                            int w = ConvertToXScreen(_bgImage.Width);
                            int h = ConvertToYScreen(_bgImage.Height);
                            if (_alphaImage != null)
                            {
                                // With an alpha mask, a clone at screen size is masked and drawn,
                                // then disposed. _bgImage itself stays unmasked.
                                Image im = GeneralTool.ApplyAlpha(_bgImage.Clone() as Bitmap, _alphaImage as Bitmap, 0, 0, w,
                                                                  h);
                                g.DrawImage(im, _innerLocation.X + x, _innerLocation.Y + y, w, h);
                                im.Dispose();
                            }
                            else
                            {
                                g.DrawImage(_bgImage, _innerLocation.X + x, _innerLocation.Y + y, w, h);
                            }
                        }
                        break;
                    case 1: // tile

                        {
                            int imw = _bgImage.Width;
                            int imh = _bgImage.Height;
                            int w = ConvertToXScreen(imw);
                            int h = ConvertToYScreen(imh);
                            // Tiling is laid out in slide units. For example, _width 1024 and a
                            // 300-wide image give dx = 512 - 300 = 212, so tiles start at -212,
                            // 88, 388, 688 and 988.
                            int dx = _width/2 - _width/2/imw*imw;
                            int dy = _height/2 - _height/2/imh*imh;
                            for (int x = -dx; x < _width; x += imw)
                                for (int y = -dy; y < _height; y += imh)
                                    g.DrawImage(_bgImage, _innerLocation.X + ConvertToXScreen(x),
                                                _innerLocation.Y + ConvertToYScreen(y), w + 1, h + 1);
                        }
                        break;
                    case 2: // stretch

                        {
                            // d1 and d2 are the whole-number ratios of screen size to image size,
                            // added to the drawn size as extra pixels.
                            int d1 = ConvertToXScreen(_width)/_bgImage.Width;
                            int d2 = ConvertToYScreen(_height)/_bgImage.Height;
                            int h1 = ConvertToYScreen(_height);
                            // The height comes from the slide width divided by _ratio and is
                            // centred vertically. For example, at zoom 1 with 1024x768 and _ratio
                            // 1.7777778, h2=576 and the offset is (768-576)/2=96.
                            int h2 = (int) (ConvertToYScreen(_width)/_ratio);
                            g.DrawImage(_bgImage, _innerLocation.X, _innerLocation.Y + (h1 - h2)/2,
                                        ConvertToXScreen(_width) + d1, h2 + d2);
                        }
                        break;
                    case 3: // crop & scale

                        {
                            // Crop and scale: the smaller ratio makes the image cover the slide,
                            // and the part outside the slide is centred.
                            float ratio1 = (float) _bgImage.Width/_width;
                            float ratio2 = (float) _bgImage.Height/_height;

                            if (ratio2 < ratio1)
                                ratio1 = ratio2;

                            int w1 = (int) (_bgImage.Width/ratio1);
                            int h1 = (int) (_bgImage.Height/ratio1);
                            int x = ConvertToXScreen((_width - w1)/2);
                            int y = ConvertToYScreen((_height - h1)/2);
                            int w = ConvertToXScreen(w1);
                            int h = ConvertToYScreen(h1);

                            g.DrawImage(_bgImage, _innerLocation.X + x, _innerLocation.Y + y, w, h);
                        }
                        break;
                }
            }

            if (_fgImage != null)
            {
                switch (_fgImageMode)
                {
                    case 0: // centre

                        {
                            int x = ConvertToXScreen((_width - _fgImage.Width)/2);
                            int y = ConvertToYScreen((_height - _fgImage.Height)/2);
                            int w = ConvertToXScreen(_fgImage.Width);
                            int h = ConvertToYScreen(_fgImage.Height);
                            g.DrawImage(_fgImage, _innerLocation.X + x, _innerLocation.Y + y, w, h);
                        }
                        break;
                    case 1: // tile

                        {
                            int imw = _fgImage.Width;
                            int imh = _fgImage.Height;
                            int w = ConvertToXScreen(imw);
                            int h = ConvertToYScreen(imh);
                            int dx = _width/2 - _width/2/imw*imw;
                            int dy = _height/2 - _height/2/imh*imh;
                            for (int x = -dx; x < _width; x += imw)
                                for (int y = -dy; y < _height; y += imh)
                                    g.DrawImage(_fgImage, _innerLocation.X + ConvertToXScreen(x),
                                                _innerLocation.Y + ConvertToYScreen(y), w + 1, h + 1);
                        }
                        break;
                    case 2: // stretch

                        {
                            g.DrawImage(_fgImage, _innerLocation.X, _innerLocation.Y, ConvertToXScreen(_width), ConvertToYScreen(_height));
                        }
                        break;
                }
            }
            
            
            Pen pen;
            Color c1 = Color.FromArgb(50, 100, 100, 100);
            Color c2 = Color.FromArgb(100, 100, 100, 100);
            Color c3 = Color.FromArgb(255, 150, 150, 150);

            pen = new Pen(c1, 1);
            // Minor grid lines fall every _gridSize slide units and major lines every eight steps.
            // With _gridSize 8 that is every 8 and every 64 units.
            if (drawGrid)
                for (int x = 0; x < _width; x += (int) _gridSize)
                    g.DrawLine(pen, _innerLocation.X + ConvertToXScreen(x), _innerLocation.Y,
                               _innerLocation.X + ConvertToXScreen(x), _innerLocation.Y + ConvertToYScreen(_height) - 1);
      
            if (drawGrid)
                for (int y = 0; y < _height; y += (int) _gridSize)
                    g.DrawLine(pen, _innerLocation.X, _innerLocation.Y + ConvertToYScreen(y),
                               _innerLocation.X + ConvertToXScreen(_width) - 1, _innerLocation.Y + ConvertToYScreen(y));

            pen = new Pen(c2, 1);
            if (drawGrid)
                for (int x = 0; x < _width; x += (int) _gridSize*8)
                    g.DrawLine(pen, _innerLocation.X + ConvertToXScreen(x), _innerLocation.Y,
                               _innerLocation.X + ConvertToXScreen(x), _innerLocation.Y + ConvertToYScreen(_height) - 1);

            if (drawGrid)
                for (int y = 0; y < _height; y += (int) _gridSize*8)
                    g.DrawLine(pen, _innerLocation.X, _innerLocation.Y + ConvertToYScreen(y),
                               _innerLocation.X + ConvertToXScreen(_width) - 1, _innerLocation.Y + ConvertToYScreen(y));

            // An opaque grey outline marks the slide edge in the editor.
            if (drawGrid)
                g.DrawRectangle(new Pen(c3), _innerLocation.X, _innerLocation.Y, ConvertToXScreen(_width) - 1,
                                ConvertToYScreen(_height) - 1);

            // The last object with Selected set is kept so its handles can be drawn after the
            // margin is dimmed.
            SEObjectDisplay selectedObj = null;
            if (drawObjects)
            {
                foreach (SEObjectDisplay o in _objects)
                {
                    if (selectedObject)
                        if (o.Selected)
                            selectedObj = o;
                    // Two passes: flat types first, then cubes and Text3D, so the latter always
                    // paint above the flat layer.
                    if (o is SEImageDisplay || o is SEMovieDisplay || o is SETextImageDisplay || o is SEText2DDisplay ||
                        o is SEButtonDisplay)
                    {
                        o.BaseLocation = new Point(_innerLocation.X, _innerLocation.Y);
                        if (selectedObject)
                            o.Draw(g);
                        else
                        {
                            // When selection is not wanted, Selected is cleared only during Draw
                            // and then restored.
                            bool sel = o.Selected;
                            o.Selected = false;
                            o.Draw(g);
                            o.Selected = sel;
                        }
                    }
                }

                foreach (SEObjectDisplay o in _objects)
                {
                    if (o is SECubeDisplay || o is SEText3DDisplay)
                    {
                        o.BaseLocation = new Point(_innerLocation.X, _innerLocation.Y);
                        if (selectedObject)
                            o.Draw(g);
                        else
                        {
                            bool sel = o.Selected;
                            o.Selected = false;
                            o.Draw(g);
                            o.Selected = sel;
                        }
                    }
                }
            }

            // Four rectangles cover the margin around the slide with the skin colour at alpha 200.
            // Selection handles drawn after this stay visible even where they reach into the
            // margin.
            if (drawBlackBorder)
            {
                Color cc = Color.FromArgb(200, SESkin.BGColor.R, SESkin.BGColor.G, SESkin.BGColor.B);
                Brush br3 = new SolidBrush(cc);
                g.FillRectangle(br3, 0, 0, Size.Width, _innerLocation.Y);
                g.FillRectangle(br3, 0, Size.Height - _innerLocation.Y - 1, Size.Width, _innerLocation.Y);
                g.FillRectangle(br3, 0, _innerLocation.Y, _innerLocation.X, Size.Height - 2*_innerLocation.Y - 1);
                g.FillRectangle(br3, Size.Width - _innerLocation.X, _innerLocation.Y, _innerLocation.X,
                                Size.Height - 2*_innerLocation.Y - 1);
                {
                    Color c = Color.FromArgb(50, 0, 0, 0);
                    var p = new Pen(c);
                    g.DrawRectangle(p, _innerLocation.X, _innerLocation.Y, ConvertToXScreen(_width) - 1,
                                    ConvertToYScreen(_height) - 1);
                    p.Dispose();
                    if (selectedObj != null)
                        selectedObj.DrawSelection(g);
                }
            }


            // The border image is stretched over the slide rectangle after the objects, so it
            // frames them.
            if (_borderImage != null)
            {
                g.DrawImage(_borderImage,
                            new Rectangle(_innerLocation.X, _innerLocation.Y, ConvertToXScreen(_width),
                                          ConvertToYScreen(_height)), 0, 0,
                            _borderImage.Width, _borderImage.Height, GraphicsUnit.Pixel, imageAttributes);
            }


            if (disableZoom)
                _zoom = oldZoom;

            // A white veil at alpha 200 fades the whole control. The path is drawn only when a
            // selected object was found, which requires the selectedObject flag.
            if (_editTrajectoryMode)
            {
                Color c = Color.FromArgb(200, 255, 255, 255);
                Brush b = new SolidBrush(c);
                g.FillRectangle(b, 0, 0, Size.Width, Size.Height);

                if (selectedObj != null)
                    DrawTrajectory(g, selectedObj);
            }
        }

        /// <summary>
        /// Draws the selected object's path. When preview is on, it also draws the object where it
        /// is at this moment in a time loop, then the curve (sampled as a spline or joined keyframe
        /// by keyframe), then a red dot on each point with a ring around the first. Trajectory
        /// points are offsets from the object's X and Y, so o.X and o.Y are added before converting
        /// to the screen.
        /// </summary>
        private void DrawTrajectory(Graphics g, SEObjectDisplay o)
        {
            var br = new SolidBrush(Color.Red);

            // Only the anim effect (2) builds its Curve with useStart set.
            var useStart = false;
            if (_editTrajectoryEffect == 2)
                useStart = true;
            var curve = new Curve(o.Trajectory, useStart);
            curve.Spline = _editTrajectorySpline;
            curve.AngleFollowTrajectory = _editTrajectoryAngleFollow;

            PointF pt = curve.GetValue(0);
            // The preview looks up the document object with the same ID to read the duration, move
            // mode and alpha settings of the chosen effect.
            if (_editTrajectoryPreviewAnimation)
            {
                SEObject obj = null;
                SEObjectDisplay sod = SelectedObject;
                int id = sod.ID;
                SEObject.TEffect effect = null;
                foreach (SEObject obj1 in MainForm.Instance().getCurrentDoc().Objects)
                    if (obj1.ID == id)
                        obj = obj1;
                if (_editTrajectoryEffect == 0)
                    effect = obj.StartEffect;
                if (_editTrajectoryEffect == 1)
                    effect = obj.EndEffect;
                if (_editTrajectoryEffect == 2)
                    effect = obj.AnimEffect;

                // Ticks/10000 gives milliseconds, and the remainder loops the animation. For
                // example, a duration of 2000 at a clock ending in ...1500 ms gives time 1500 and
                // pc 75.
                int time = (int) (DateTime.Now.Ticks/10000%effect._durationOrSpeed);
                float pc = (100f*time)/effect._durationOrSpeed;
                // End and anim effects count backwards. Anim is flipped again below without
                // easing, so its pc equals the elapsed percentage: 500 of 2000 ms gives 25.
                if (_editTrajectoryEffect == 1 || _editTrajectoryEffect == 2)
                    pc = 100 - pc;

                // Start and end effects are eased. _pathMoveMode 0, 1 and 2 choose the mode
                // numbers 5, 11 and 16 passed to SC_Ease.
                if (_editTrajectoryEffect < 2)
                {
                    int mode = 5;
                    if (effect._pathMoveMode == 1)
                        mode = 11;
                    if (effect._pathMoveMode == 2)
                        mode = 16;
                    pc = GeneralTool.SC_Ease(mode, pc, 0, 100, 100);
                }
                pc = 100 - pc;

                // GetValue takes a percentage from 0 to 100 along the curve.
                pt = curve.GetValue(pc);


                int ww = (int) (sod.Width*sod.Scale);
                int hh = (int) (sod.Height*sod.Scale);
                ww = ConvertToXScreen(ww);
                hh = ConvertToXScreen(hh);


                int angle = sod.Angle;
                int x1 = _innerLocation.X + ConvertToXScreen((int) pt.X + o.X);
                int y1 = _innerLocation.Y + ConvertToYScreen((int) pt.Y + o.Y);
                // The origin is moved to the curve point so the image can be rotated around it and
                // drawn centred on it.
                g.TranslateTransform(x1, y1);
                // RotateTransform uses degrees. The object's own angle and the curve's angle at pc
                // are combined and negated.
                g.RotateTransform(-angle - curve.GetAngle(pc));

                Bitmap bmp = o.GetImage();
                int realwidth = (int) (sod.RealWidth*sod.Scale);
                int realheight = (int) (sod.RealHeight*sod.Scale);
                realwidth = ConvertToXScreen(realwidth);
                realheight = ConvertToYScreen(realheight);

                if (bmp != null)
                {
                    if (effect._pathAlphaEffect && _editTrajectoryEffect < 2)
                    {
                        var matrix = new ColorMatrix();
                        float alpha = 1;
                        // Above 60 percent, alpha falls linearly to 0 at 100. For example, pc 80
                        // gives 1 - 20/40 = 0.5.
                        if (pc > 60)
                        {
                            alpha = 1 - ((pc - 60)/40);
                        }
                        matrix.Matrix33 = alpha;
                        var attributes = new ImageAttributes();
                        attributes.SetColorMatrix(matrix);
                        // Only the middle RealWidth by RealHeight part of the display's bitmap is
                        // drawn, scaled to the on-screen size.
                        g.DrawImage(bmp,
                                    new Rectangle(-realwidth/2, -realheight/2, realwidth,
                                                  realheight), (bmp.Width - sod.RealWidth)/2,
                                    (bmp.Height - sod.RealHeight)/2, sod.RealWidth,
                                    sod.RealHeight, GraphicsUnit.Pixel, attributes);
                    }
                    else
                        g.DrawImage(bmp,
                                    new Rectangle(-realwidth/2, -realheight/2, realwidth,
                                                  realheight), (bmp.Width - sod.RealWidth)/2,
                                    (bmp.Height - sod.RealHeight)/2, sod.RealWidth,
                                    sod.RealHeight, GraphicsUnit.Pixel);
                }

                // The blue frame, the line at a quarter of the width and the dot at the centre
                // mark the preview object's box and the point it turns around.
                g.DrawRectangle(Pens.Blue, -realwidth/2, -realheight/2, realwidth, realheight);
                g.DrawLine(Pens.Blue, -realwidth/4, -realheight/2, -realwidth/4, realheight/2);
                var rb = new SolidBrush(Color.Blue);
                g.FillEllipse(rb, -5, -5, 10, 10);

                // The transform is reset so the curve and markers below are drawn in plain control
                // coordinates.
                g.ResetTransform();
            }

            if (_editTrajectorySpline)
            {
                // Joins 99 segments from pt through the curve values at 1 to 99 percent.
                for (int i = 1; i < 100; i++)
                {
                    PointF pt2 = curve.GetValue(i);
                    g.DrawLine(Pens.DarkRed, _innerLocation.X + ConvertToXScreen((int)pt.X + o.X), _innerLocation.Y + ConvertToYScreen((int)pt.Y + o.Y),
                        _innerLocation.X + ConvertToXScreen((int)pt2.X + o.X), _innerLocation.Y + ConvertToYScreen((int)pt2.Y + o.Y));
                    pt = pt2;
                }

            }
            else
            {
                // Without spline, straight segments are drawn from pt to each keyframe in list
                // order.
                for (int i = 0; i < curve.KeyFrames.Count; i++)
                {
                    PointF pt2 = curve.KeyFrames[i];
                    g.DrawLine(Pens.DarkRed, _innerLocation.X + ConvertToXScreen((int)pt.X + o.X), _innerLocation.Y + ConvertToYScreen((int)pt.Y + o.Y),
                        _innerLocation.X + ConvertToXScreen((int)pt2.X + o.X), _innerLocation.Y + ConvertToYScreen((int)pt2.Y + o.Y));
                    pt = pt2;
                }
            }
            

            int count = 0;
            foreach (Point p in o.Trajectory)
            {
                g.FillEllipse(br, _innerLocation.X + ConvertToXScreen(p.X + o.X) - 5,
                              _innerLocation.Y + ConvertToYScreen(p.Y + o.Y) - 5, 10, 10);
                // The first point is ringed because it cannot be deleted or dragged.
                if (count == 0)
                    g.DrawEllipse(Pens.Red, _innerLocation.X + ConvertToXScreen(p.X + o.X) - 10,
                                  _innerLocation.Y + ConvertToYScreen(p.Y + o.Y) - 10, 20, 20);
                count++;
            }
        }

        /// <summary>
        /// Cubic interpolation between y1 (mu=0) and y2 (mu=1), with y0 and y3 shaping the tangents
        /// in the Catmull-Rom form. For example, y=0,0,10,10 at mu=0.5 gives a0=-10, a1=15, a2=5
        /// and a3=0, so the result is -1.25+3.75+2.5 = 5.
        /// </summary>
        private float HermiteInterpolate(float y0, float y1, float y2, float y3, float mu)
        {
            float mu2 = mu*mu;

            float a0 = -0.5f*y0 + (1.5f)*y1 - (1.5f)*y2 + 0.5f*y3;
            float a1 = y0 - (2.5f)*y1 + 2*y2 - 0.5f*y3;
            float a2 = -0.5f*y0 + 0.5f*y2;
            float a3 = y1;

            return (a0*mu*mu2 + a1*mu2 + a2*mu + a3);
        }

        /// <summary>
        /// Renders the slide without objects at zoom 1 into 1024x768: back colour, images and
        /// border image. Unlike GetPreview it does not crop the height.
        /// </summary>
        public Bitmap GetBackground()
        {
            var bmp = new Bitmap(1024, 768);
            Graphics g = Graphics.FromImage(bmp);
            Point oldPos = _innerLocation;
            _innerLocation.X = 0;
            _innerLocation.Y = 0;

            // With drawObjects false no selected object is found, so the trajectory overlay never
            // draws a path here.
            CreatePreview(g, false, false, true, true, false);
            _innerLocation = oldPos;
            g.Dispose();

            return bmp;
        }

        /// <summary>
        /// Takes coordinates relative to the slide origin, in screen pixels. It searches from the
        /// end of the list so the topmost flat object wins. Cubes and Text3D are checked by list
        /// position even though they are painted last. Returns null when nothing is hit.
        /// </summary>
        private SEObjectDisplay GetObject(int x, int y)
        {
            for (int i = _objects.Count - 1; i >= 0; i--)
                if (_objects[i].IsSelected(x, y))
                    return _objects[i];
            return null;
        }

        /// <summary>
        /// Rounds to the nearest multiple of _gridSize; an exact half rounds down. For example,
        /// with a grid of 8, 13 gives 16 and 12 gives 8. For -13, integer division rounds toward
        /// zero, so the result is -8.
        /// </summary>
        public int StickOnGrid(int v)
        {
            if (_stickOnGrid)
            {
                float dv = (float) v/_gridSize;
                int iv = v/_gridSize;

                if (dv - iv > 0.5)
                    iv++;
                return iv*_gridSize;
            }
            return v;
        }

        /// <summary>
        /// A fixed zoom wins. For zoom 0 the smaller of the two fit factors is used so the whole
        /// slide shows. For example, a 800x500 control with a 1024x768 slide gives 0.781 and 0.651,
        /// so 0.651 is used.
        /// </summary>
        private float GetAutoZoom()
        {
            if (_zoom != 0)
                return _zoom;

            float w = Size.Width/(float) _width;
            float h = Size.Height/(float) _height;

            if (w < h)
                return w;
            return h;
        }

        /**
         * Calculer la position réelle de l'objet selon la position du curseur
         */

        public int ConvertToXScreen(int x)
        {
            // Slide units to screen pixels, truncated. For example, zoom 0.5 and x=101 give 50,
            // and converting back with ConvertToXFinal gives 100, so one unit is lost.
            return (int) (x*GetAutoZoom());
        }

        public int ConvertToYScreen(int y)
        {
            return (int) (y*GetAutoZoom());
        }

        public int ConvertToXFinal(int x)
        {
            // Screen pixels to slide units, truncated toward zero.
            return (int) (x/GetAutoZoom());
        }

        public int ConvertToYFinal(int y)
        {
            return (int) (y/GetAutoZoom());
        }

        /// <summary>
        /// Starts a gesture. The pointer is made relative to the slide origin, then trajectory mode
        /// edits path points while normal mode selects the object under the pointer and chooses
        /// move, rotate or scale for the coming drag. Listeners receive OnObjectSelect after every
        /// normal-mode press, even when nothing was hit.
        /// </summary>
        protected override void OnMouseDown(bool lmb, int x, int y)
        {
            _editTrajectoryJustDeleted = false;
            x -= _innerLocation.X;
            y -= _innerLocation.Y;
            _lastLocation.X = x;
            _lastLocation.Y = y;
            _mouseDown = true;

            if (_clickStatus == 0)
                _clickStatus = 1;

            if (_editTrajectoryMode) // tout ce qui concerne trajectoire
            {
                int DELTA = 5;
                // Trajectory editing needs an object with Selected set. If several are marked, the
                // last one in the list is used.
                SEObjectDisplay selected = null;
                foreach (SEObjectDisplay o in _objects)
                    if (o.Selected)
                        selected = o;
                // Path points are stored relative to the object's origin in slide units. For
                // example, an object at X=100 clicked at slide unit 150 gives dx=50.
                int dx = ConvertToXFinal(x) -
                         selected.X; // ce n'est pas le dx/dy du clic qu'on veut mais la position du point dans la trajectoire
                int dy = ConvertToXFinal(y) - selected.Y;
                // Right button deletes the first point within 5 units, but only when more than two
                // points remain and it is not point 0. The loop stops at the first hit, so the
                // list is not changed while it is still being read.
                if (!lmb)
                {
                    // suppression
                    int count = 0;
                    foreach (Point pt in selected.Trajectory)
                    {
                        if (dx >= pt.X - DELTA && dx <= pt.X + DELTA && dy >= pt.Y - DELTA && dy <= pt.Y + DELTA)
                        {
                            if (selected.Trajectory.Count > 2 && count > 0) // le premier pt ne peut pas etre supprimé
                            {
                                selected.Trajectory.Remove(pt);
                                _editTrajectoryJustDeleted = true;
                            }
                            break;
                        }
                        count++;
                    }
                }
                else
                {
                    // Left button on a point other than 0 starts a drag. A hit on point 0 does
                    // nothing, and a miss appends a new point at the end of the path.
                    _isTrajectoryPointMoving = false;
                    _trajectoryMovingIndex = -1;
                    int count = 0;
                    bool onMainPoint = false;
                    foreach (Point pt in selected.Trajectory)
                    {
                        if (dx >= pt.X - DELTA && dx <= pt.X + DELTA && dy >= pt.Y - DELTA && dy <= pt.Y + DELTA)
                        {
                            if (count == 0)
                                onMainPoint = true;
                            else
                            {
                                _isTrajectoryPointMoving = true;
                                _trajectoryMovingIndex = count;
                            }
                            break;
                        }
                        count++;
                    }
                    if (!_isTrajectoryPointMoving && !onMainPoint)
                    {
                        selected.Trajectory.Add(new Point(dx, dy));
                    }
                }

                Invalidate();
            }
            else
            {
                // All selection flags are cleared before the hit test, so a click on empty space
                // deselects everything.
                _selected = null;
                foreach (SEObjectDisplay o in _objects)
                {
                    o.Selected = false;
                }
                SEObjectDisplay o2 = GetObject(x, y);
                if (o2 != null)
                {
                    // The grab offset is taken at the first press of a gesture, between the
                    // pointer and the object's screen position.
                    if (_clickStatus == 1)
                    {
                        _dxClick = x - ConvertToXScreen(o2.X);
                        _dyClick = y - ConvertToYScreen(o2.Y);
                    }
                    o2.Selected = true;
                    _selected = o2;
                    // A resize handle sets neither flag, which OnMouseMove and OnMouseUp treat as
                    // scaling. A rotate handle sets rotating; anything else on the object sets
                    // moving.
                    if (_selected != null && (_selected.IsOnResizeNodeDoRotation(x, y)))
                    {
                        _isMoving = false;
                        _isRotating = false;
                    }
                    else if (_selected != null && _selected.IsOnRotateNodeDoRotation(x, y))
                    {
                        _isMoving = false;
                        _isRotating = true;
                    }
                    else
                    {
                        _isMoving = true;
                        _isRotating = false;
                    }
                }
                Invalidate();
                _clickStatus = 2;
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectSelect(_selected);
                }
            }
        }

        /// <summary>
        /// Selects the display whose ID matches o and puts the view in move mode. Every other
        /// display is deselected. Passing null only clears _selected; each display's Selected flag
        /// is left as it was.
        /// </summary>
        public void SetSelected(SEObject o)
        {
            if (o == null)
            {
                _selected = null;
            }
            else
            {
                foreach (SEObjectDisplay o2 in _objects)
                {
                    if (o2.ID == o.ID)
                    {
                        _selected = o2;
                        _isMoving = true;
                        _isRotating = false;
                        _selected.Selected = true;
                    }
                    else
                    {
                        o2.Selected = false;
                    }
                }
            }
            Invalidate();
        }

        /// <summary>
        /// Ends a gesture. A left release at the exact press point is a plain click and notifies
        /// nobody. Otherwise trajectory mode commits a dragged point or opens the path menu on
        /// right release, and normal mode reports the move, rotation or scale chosen at press time,
        /// then opens the object menu on right release.
        /// </summary>
        protected override void OnMouseUp(bool lmb, int x, int y)
        {
            x -= _innerLocation.X;
            y -= _innerLocation.Y;

            if (!_mouseDown)
                return;
            _mouseDown = false;

            // Releases after a double click are swallowed, one per count, so the double click does
            // not also act as a drag or open a menu.
            if (_doubleClick > 0)
            {
                _doubleClick--;
                _clickStatus = 0;
                return;
            }

            // Any point drag started by this press is cancelled, because the pointer did not move.
            if (lmb && _lastLocation.X == x && _lastLocation.Y == y)
            {
                _clickStatus = 0;
                _trajectoryMovingIndex = -1;
                _isTrajectoryPointMoving = false;
                return;
            }

            _clickStatus = 0;

            if (_editTrajectoryMode)
            {
                if (!lmb)
                {
                    // No menu when this right press has just deleted a point.
                    if (!_editTrajectoryJustDeleted)
                    {
                        SEObject obj = null;
                        int id = SelectedObject.ID;
                        SEObject.TEffect effect = null;
                        foreach (SEObject obj1 in MainForm.Instance().getCurrentDoc().Objects)
                            if (obj1.ID == id)
                                obj = obj1;
                        if (_editTrajectoryEffect == 0)
                            effect = obj.StartEffect;
                        if (_editTrajectoryEffect == 1)
                            effect = obj.EndEffect;
                        if (_editTrajectoryEffect == 2)
                            effect = obj.AnimEffect;

                        var cm = new SEContextMenu();
                        cm.AddCheckItem(1, Resources.TrajectoryContextMenu_Spline, _editTrajectorySpline);
                        cm.AddCheckItem(2, Resources.TrajectoryContextMenu_ObjectAngleFollowPath,
                                        _editTrajectoryAngleFollow);
                        cm.AddCheckItem(3, Resources.TrajectoryContextMenu_PreviewAnim, _editTrajectoryPreviewAnimation);
                        // The duration in milliseconds is shown in seconds in place of "%". For
                        // example, 1500 becomes 1.5, formatted with the current culture.
                        cm.AddItem(4,
                                   Resources.TrajectoryContextMenu_Duration.Replace("%",
                                                                                     (effect._durationOrSpeed/1000f).
                                                                                         ToString()));
                        // Alpha fade and move type are offered only for start and end effects,
                        // matching the easing and alpha rules in DrawTrajectory.
                        if (_editTrajectoryEffect < 2)
                        {
                            cm.AddCheckItem(5, Resources.TrajectoryContextMenu_AlphaStartEnd, effect._pathAlphaEffect);
                            cm.AddItem(6, Resources.TrajectoryContextMenu_MoveType);
                            cm.AddSubCheckItem(7, 6, Resources.TrajectoryContextMenu_MoveType1,
                                               effect._pathMoveMode == 0);
                            cm.AddSubCheckItem(8, 6, Resources.TrajectoryContextMenu_MoveType2,
                                               effect._pathMoveMode == 1);
                            cm.AddSubCheckItem(9, 6, Resources.TrajectoryContextMenu_MoveType3,
                                               effect._pathMoveMode == 2);
                        }
                        cm.Clicked += delegate(object sender, EventArgs ea)
                            {
                                // The check state and the item id come from static fields of
                                // SEContextMenu that hold the most recent menu choice.
                                bool t = SEContextMenu.LastCheckValue;

                                SEObject obj2 = null;
                                int id2 = SelectedObject.ID;
                                SEObject.TEffect effect2 = null;
                                foreach (SEObject obj1 in MainForm.Instance().getCurrentDoc().Objects)
                                    if (obj1.ID == id2)
                                        obj2 = obj1;
                                if (_editTrajectoryEffect == 0)
                                    effect2 = obj2.StartEffect;
                                if (_editTrajectoryEffect == 1)
                                    effect2 = obj2.EndEffect;
                                if (_editTrajectoryEffect == 2)
                                    effect2 = obj2.AnimEffect;

                                switch (SEContextMenu.LastSelectedId)
                                {
                                    // Spline on sets _pathMode to 1 and off sets it to 0. The
                                    // local flag is updated too so the curve is redrawn in the new
                                    // style.
                                    case 1:
                                        if (t)
                                            effect2._pathMode = 1;
                                        else
                                            effect2._pathMode = 0;
                                        _editTrajectorySpline = t;
                                        Invalidate();
                                        break;
                                    case 2:
                                        effect2._pathAngleFollowPath = t;
                                        _editTrajectoryAngleFollow = t;
                                        break;
                                    case 3:
                                        // Toggled instead of taking the check value, and saved to
                                        // the registry so the choice carries over to the next
                                        // session.
                                        _editTrajectoryPreviewAnimation = !_editTrajectoryPreviewAnimation;
                                        Registry.SetBool("ShowTrajectoryPreview", _editTrajectoryPreviewAnimation);
                                        Invalidate();
                                        break;

                                    case 4:
                                        var eesd = new EffectEditorSettingsDlg(effect, false);
                                        // The dialog limits the duration to 1000.
                                        eesd.MaxDuration = 1000;
                                        if (eesd.ShowModal())
                                            effect = eesd.getEffect();
                                        break;
                                    case 5:
                                        effect._pathAlphaEffect = t;
                                        break;
                                    case 7:
                                        effect._pathMoveMode = 0;
                                        break;
                                    case 8:
                                        effect._pathMoveMode = 1;
                                        break;
                                    case 9:
                                        effect._pathMoveMode = 2;
                                        break;
                                }
                            };

                        cm.Show(this, x + _innerLocation.X, y + _innerLocation.Y);
                    }
                }
                else
                {
                    if (_isTrajectoryPointMoving)
                    {
                        SEObjectDisplay selected = null;
                        foreach (SEObjectDisplay o in _objects)
                            if (o.Selected)
                                selected = o;
                        // The dragged point is placed at the release position in slide units,
                        // relative to the object.
                        selected.Trajectory[_trajectoryMovingIndex] = new Point(ConvertToXFinal(x) - selected.X,
                                                                                ConvertToYFinal(y) - selected.Y);
                        Invalidate();
                    }
                    _trajectoryMovingIndex = -1;
                    _isTrajectoryPointMoving = false;
                }
            }
            else
            {
                if (_selected != null)
                {
                    // The move, rotate or scale flags were set by the press. Right-button releases
                    // notify listeners too.
                    if (_isMoving)
                    {
                        foreach (SESlideViewListener listener in _listeners)
                        {
                            listener.OnObjectMove(_selected);
                        }
                    }
                    else if (_isRotating)
                    {
                        foreach (SESlideViewListener listener in _listeners)
                        {
                            listener.OnObjectRotate(_selected);
                        }
                    }
                    else
                    {
                        foreach (SESlideViewListener listener in _listeners)
                        {
                            listener.OnObjectScale(_selected);
                        }
                    }
                }

                if (!lmb)
                {
                    var cm = new SEContextMenu();
                    if (_selected != null)
                    {
                        // To-front and to-back are offered only for image, text-image, Text2D and
                        // movie displays.
                        if (_selected is SEImageDisplay || _selected is SETextImageDisplay || _selected is SEText2DDisplay || _selected is SEMovieDisplay)
                        {
                            cm.AddItem(1, Resources.ContextMenuToFront, true, Resources.tofront);
                            cm.AddItem(2, Resources.ContextMenuToBack, true, Resources.toback);
                        }
                    }
                    if (_selected != null)
                    {
                        cm.AddItem(3, Resources.deleteObjectButtonLabel, true, Resources.editdelete);
                        cm.AddSeparator();
                        // Rotation presets 11 to 18 and scale presets 21 to 24 appear only with a
                        // selection. Text-image displays get no scale submenu.
                        cm.AddItem(10, Resources.ContextMenuRotation, true);
                        cm.AddSubItem(11, 10, Resources.ContextMenuRotation1, true);
                        cm.AddSubItem(12, 10, Resources.ContextMenuRotation2, true);
                        cm.AddSubItem(13, 10, Resources.ContextMenuRotation3, true);
                        cm.AddSubItem(14, 10, Resources.ContextMenuRotation4, true);
                        cm.AddSubItem(15, 10, Resources.ContextMenuRotation5, true);
                        cm.AddSubItem(16, 10, Resources.ContextMenuRotation6, true);
                        cm.AddSubItem(17, 10, Resources.ContextMenuRotation7, true);
                        cm.AddSubItem(18, 10, Resources.ContextMenuRotation8, true);

                        if (!(_selected is SETextImageDisplay))
                        {
                            cm.AddItem(20, Resources.ContextMenuScale, true);
                            cm.AddSubItem(21, 20, Resources.ContextMenuScale0, true);
                            cm.AddSubItem(22, 20, Resources.ContextMenuScale1, true);
                            cm.AddSubItem(23, 20, Resources.ContextMenuScale2, true);
                            cm.AddSubItem(24, 20, Resources.ContextMenuScale3, true);
                        }
                        cm.AddSeparator();
                    }
                    // Cut and Copy are enabled only with a selection, and Paste only when the
                    // clipboard holds items.
                    cm.AddItem(30, Resources.Cut, _selected != null, Resources.editcut);
                    cm.AddItem(31, Resources.Copy, _selected != null, Resources.editcopy);
                    cm.AddItem(32, Resources.Paste, !SEClipboard.IsEmpty(), Resources.editpaste);
                    cm.Clicked += delegate
                                      {
                                          switch (SEContextMenu.LastSelectedId)
                                          {
                                              case 1:
                                                  toFront();
                                                  break;

                                              case 2:
                                                  toBack();
                                                  break;

                                              case 3:
                                                  onDelete();
                                                  break;

                                              case 11:
                                                  onRotation1();
                                                  break;

                                              case 12:
                                                  onRotation2();
                                                  break;
                                              case 13:
                                                  onRotation3();
                                                  break;

                                              case 14:
                                                  onRotation4();
                                                  break;
                                              case 15:
                                                  onRotation5();
                                                  break;
                                              case 16:
                                                  onRotation6();
                                                  break;
                                              case 17:
                                                  onRotation7();
                                                  break;
                                              case 18:
                                                  onRotation8();
                                                  break;
                                              case 21:
                                                  onScale0();
                                                  break;

                                              case 22:
                                                  onScale1();
                                                  break;
                                              case 23:
                                                  onScale2();
                                                  break;
                                              case 24:
                                                  onScale3();
                                                  break;
                                              case 30:
                                                  onCut();
                                                  break;
                                              case 31:
                                                  onCopy();
                                                  break;
                                              case 32:
                                                  onPaste();
                                                  break;
                                          }
                                      };
                    cm.Show(this, x + _innerLocation.X, y + _innerLocation.Y);
                }
            }
        }

        /// <summary>
        /// Menu id 11. Ids 12 to 18 call the next seven handlers, which differ only in angle,
        /// stepping by 45 up to 315. Each one repaints and then reports OnObjectRotate.
        /// </summary>
        private void onRotation1()
        {
            _selected.Angle = 0;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }

        private void onRotation2()
        {
            _selected.Angle = 45;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }

        private void onRotation3()
        {
            _selected.Angle = 90;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }

        private void onRotation4()
        {
            _selected.Angle = 135;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }

        private void onRotation5()
        {
            _selected.Angle = 180;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }

        private void onRotation6()
        {
            _selected.Angle = 225;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }

        private void onRotation7()
        {
            _selected.Angle = 270;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }

        private void onRotation8()
        {
            _selected.Angle = 315;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectRotate(_selected);
            }
        }

        /// <summary>
        /// Menu id 21. Ids 22 to 24 call onScale1 to onScale3 with 0.5, 1 and 2. Each one repaints
        /// and then reports OnObjectScale.
        /// </summary>
        private void onScale0()
        {
            _selected.Scale = 0.25f;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectScale(_selected);
            }
        }

        private void onScale1()
        {
            _selected.Scale = 0.5f;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectScale(_selected);
            }
        }

        private void onScale2()
        {
            _selected.Scale = 1f;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectScale(_selected);
            }
        }

        private void onScale3()
        {
            _selected.Scale = 2f;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectScale(_selected);
            }
        }

        /// <summary>
        /// Sets scale 4 with the same repaint and OnObjectScale notification as the other scale
        /// presets.
        /// </summary>
        private void onScale4()
        {
            _selected.Scale = 4f;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectScale(_selected);
            }
        }

        /// <summary>
        /// Applies a drag step. Trajectory mode moves the dragged point or sets the hover cursor.
        /// Normal mode sets the cursor, then with the left button down moves, rotates or scales the
        /// selection and repaints. Listeners are only told on mouse-up.
        /// </summary>
        protected override void OnMouseMove(bool lmb, int x, int y)
        {
            x -= _innerLocation.X;
            y -= _innerLocation.Y;
            // _lastLocation changes only on press, so only a move landing exactly on the press
            // position is skipped.
            if (x == _lastLocation.X && y == _lastLocation.Y)
                return;

            if (_doubleClick > 0)
                return;

            if (_editTrajectoryMode)
            {
                SEObjectDisplay selected = null;
                foreach (SEObjectDisplay o in _objects)
                    if (o.Selected)
                        selected = o;

                // The dragged point follows the pointer live, in slide units relative to the
                // object.
                if (_isTrajectoryPointMoving)
                {
                    Cursor = TCursor.HAND;
                    selected.Trajectory[_trajectoryMovingIndex] = new Point(ConvertToXFinal(x) - selected.X,
                                                                            ConvertToYFinal(y) - selected.Y);
                    Invalidate();
                }
                else
                {
                    Cursor = TCursor.EDIT;
                    // The hand cursor shows over any point within 5 units except point 0, which
                    // cannot be dragged.
                    int DELTA = 5;
                    int dx = ConvertToXFinal(x) - selected.X;
                    int dy = ConvertToXFinal(y) - selected.Y;
                    int count = 0;
                    foreach (Point pt in selected.Trajectory)
                    {
                        if (dx >= pt.X - DELTA && dx <= pt.X + DELTA && dy >= pt.Y - DELTA && dy <= pt.Y + DELTA &&
                            count > 0)
                        {
                            Cursor = TCursor.HAND;
                        }
                        count++;
                    }
                }
            }
            else
            {
                if (_selected != null)
                {
                    if (!_mouseDown)
                        Cursor = _selected.GetCursor(x, y);
                    if (_selected.Selected)
                    {
                        if (lmb)
                        {
                            if (_isMoving)
                            {
                                if (_mouseDown)
                                {
                                    // New position = pointer minus grab offset, converted and
                                    // snapped. For example, at zoom 0.5, pointer x=300 and
                                    // _dxClick=20 give 280 screen pixels, which is 560 slide
                                    // units.
                                    _selected.X = StickOnGrid(ConvertToXFinal(x - _dxClick));
                                    _selected.Y = StickOnGrid(ConvertToYFinal(y - _dyClick));
                                }
                            }
                            else if (_isRotating)
                            {
                                int dx = ConvertToXScreen(_selected.X);
                                int dy = ConvertToYScreen(_selected.Y);

                                int x1 = x;
                                int y1 = y;
                                // Angle from the object's origin to the pointer in degrees,
                                // negated because screen y grows downward. Then 180 plus the angle
                                // of the object's diagonal is subtracted. For example, for a
                                // square object angle2 is 225, and a pointer straight to the right
                                // gives 0 - 225 = -225.
                                int angle = -(int) (Math.Atan2(y1 - dy, x1 - dx)*180/Math.PI);
                                int angle2 = 180 + (int) (Math.Atan2(_selected.RealHeight, _selected.RealWidth)*180/Math.PI);
                                angle -= angle2;
                                if (ModifierKeyPressed)
                                    angle = angle/45*45;

                                if (_mouseDown)
                                    _selected.Angle = angle;
                            }
                            else
                            {
                                float angle = _selected.Angle;
                                var pt = new Point(x, y);
                                // The pointer is mapped into the object's own frame through
                                // ConvertPoint. ex and ey are then its offset from the object's
                                // origin in slide units.
                                pt = _selected.ConvertPoint(pt);
                                angle = (float) (angle*Math.PI/180);

                                int ex = ConvertToXFinal(pt.X - ConvertToXScreen(_selected.X));
                                int ey = ConvertToYFinal(pt.Y - ConvertToYScreen(_selected.Y));
                                try
                                {
                                    // Both offsets must be more than 5 units, so a pointer close
                                    // to either axis of the object leaves the scale unchanged.
                                    if (Math.Abs(ex) > 5 && Math.Abs(ey) > 5)
                                    {
                                        if (_mouseDown)
                                            _selected.SetScale(ex, ey);
                                    }
                                }
                                catch (Exception e)
                                {
                                    Log.WriteInFile("SESlideView::OnMouseMove - Exception " + e.Message + " st:" + e.StackTrace);
                                    Log.WriteInFile("x:" + ex + " y:" + ey);
                                }
                            }
                            Invalidate();
                        }
                    }
                }
                else
                {
                    Cursor = TCursor.DEFAULT;
                }
            }
        }

        protected override void OnDoubleClick()
        {
            // Covers the releases that follow. OnMouseUp counts it down and OnMouseMove pauses
            // while it is above zero.
            _doubleClick = 2;
            if (_selected != null)
            {
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectDoubleClick(_selected);
                }
            }
        }

        /**
         * CONTEXT MENU
         */

        private void toFront()
        {
            // Moves the selection to the end of the list (topmost), renumbers ZOrder from 0, and
            // tells listeners with code 0.
            if (_selected != null)
            {
                _objects.Remove(_selected);
                _objects.Add(_selected);
                refreshZOrder();
                Invalidate();
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectContextMenu(_objects, 0);
                }
            }
        }

        private void toBack()
        {
            // Moves the selection to index 0 (bottom) and renumbers. Listeners get code 1.
            _objects.Remove(_selected);
            _objects.Insert(0, _selected);
            refreshZOrder();
            Invalidate();
            if (_selected != null)
            {
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectContextMenu(_objects, 1);
                }
            }
        }

        protected override void OnDragDrop(int x, int y)
        {
            // The drop point is converted to slide units relative to the slide origin. Each
            // dragged item is passed on as an integer type and its data; the view creates no
            // object here itself.
            x = ConvertToXFinal(x - _innerLocation.X);
            y = ConvertToYFinal(y - _innerLocation.Y);

            if (!SEDragDrop.IsEmpty())
            {
                foreach (SEClipboardItem item in SEDragDrop.Items)
                {
                    int c = SEClipboardItem.ConvertToInt(item._type);
                    OnDragDropAdd(c, x, y, item._data);
                    Invalidate();
                }
            }
        }

        /// <summary>
        /// Passes the drop to every listener's OnDropObject.
        /// </summary>
        public void OnDragDropAdd(int type, int x, int y, string data)
        {
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnDropObject(type, x, y, data);
            }
        }

        public void Set43Size(Size parentSize)
        {
        }

        /// <summary>
        /// Listeners receive the selection. No clipboard call is made in this method.
        /// </summary>
        protected override void OnKeyboardCopy()
        {
            if (_selected != null)
            {
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectToClipboard(_selected);
                }
            }
        }

        /// <summary>
        /// Order: listeners first receive the object for the clipboard, then its display resources
        /// are released, then listeners receive OnObjectDelete with true.
        /// </summary>
        protected override void OnKeyboardCut()
        {
            if (_selected != null)
            {
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectToClipboard(_selected);
                }

                _selected.CleanResources();
            }
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectDelete(_selected, true);
            }
        }

        protected override void OnKeyboardPaste()
        {
            // Pasted items go to the centre of the current document in slide units. For example, a
            // 1024x768 document gives (512,384). No screen conversion is needed, unlike drag-drop.
            int x = MainForm.Instance().getCurrentDoc().Width/2;
            int y = MainForm.Instance().getCurrentDoc().Height/2;

            if (!SEClipboard.IsEmpty())
            {
                foreach (SEClipboardItem item in SEClipboard.Items)
                {
                    int c = SEClipboardItem.ConvertToInt(item._type);
                    OnDragDropAdd(c, x, y, item._data);
                    Invalidate();
                }
            }
        }

        protected override void OnKeyboardDelete()
        {
            onDelete();
        }

        /// <summary>
        /// Arrow keys move the selection one slide unit without grid snapping, repaint, and report
        /// OnObjectMove. Without a selection they do nothing.
        /// </summary>
        public override void OnKeyboardDown()
        {
            if (_selected == null)
                return;
            _selected.Y += 1;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectMove(_selected);
            }
        }

        public override void OnKeyboardUp()
        {
            if (_selected == null)
                return;
            _selected.Y -= 1;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectMove(_selected);
            }
        }

        public override void OnKeyboardLeft()
        {
            if (_selected == null)
                return;
            _selected.X -= 1;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectMove(_selected);
            }
        }

        public override void OnKeyboardRight()
        {
            if (_selected == null)
                return;
            _selected.X += 1;
            Invalidate();
            foreach (SESlideViewListener listener in _listeners)
            {
                listener.OnObjectMove(_selected);
            }
        }

        /// <summary>
        /// Releases each display's resources and hands the stored resource-manager images back to
        /// SEResourceManager.Clean. The private _bgImage and _fgImage copies are left to cleanBG.
        /// </summary>
        public void CleanResources()
        {
            foreach (SEObjectDisplay o in _objects)
            {
                o.CleanResources();
            }
            if (_bgImageResource != null)
            {
                SEResourceManager.Clean(_bgImageResource);
                _bgImageResource = null;
            }
            if (_fgImageResource != null)
            {
                SEResourceManager.Clean(_fgImageResource);
                _fgImageResource = null;
            }
        }

        private void onDelete()
        {
            // Only notifies listeners; nothing is removed from _objects here.
            if (_selected != null)
            {
                foreach (SESlideViewListener listener in _listeners)
                {
                    listener.OnObjectDelete(_selected, true);
                }
            }
        }

        private void onCut()
        {
            OnKeyboardCut();
        }

        private void onCopy()
        {
            OnKeyboardCopy();
        }

        private void onPaste()
        {
            OnKeyboardPaste();
        }

        /// <summary>
        /// Resizing centres the slide in the control at the current zoom. For example, a 1200x900
        /// control with a 1024x768 slide at zoom 1 gives (88,66). Negative offsets are clamped to
        /// 0, so a slide larger than the control starts at the top-left. Changing the zoom or the
        /// banner size does not recompute the offset.
        /// </summary>
        public override Size Size
        {
            get { return base.Size; }
            set
            {
                base.Size = value;
                _innerLocation.X = (value.Width - ConvertToXScreen(_width))/2;
                _innerLocation.Y = (value.Height - ConvertToYScreen(_height))/2;
                if (_innerLocation.X < 0)
                    _innerLocation.X = 0;
                if (_innerLocation.Y < 0)
                    _innerLocation.Y = 0;
            }
        }

        /// <summary>
        /// Called once from the constructor to turn on the drag-drop and keyboard callbacks that
        /// OnDragDrop and the OnKeyboard handlers depend on.
        /// </summary>
        private void InitializeComponent()
        {
            Log.WriteInFile("SESlideView.InitializeComponent()(1)");
            DragDropEnable();
            KeyboardEnable();
        }
    }
}
