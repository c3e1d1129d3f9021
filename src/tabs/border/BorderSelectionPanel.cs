/*
 * Shows the available borders as a list of thumbnails, a large preview of the current slide, and a
 * properties panel for the selected border. RefreshList fills the list with "loading..."
 * placeholders sized to the document's aspect ratio. It then starts a worker thread that renders
 * real thumbnails into shared ThumbThreadList records, while a 500 ms timer on the UI thread swaps
 * in at most two finished thumbnails per tick. Choosing a border copies its settings into the
 * slide's border once, and UpdatePreviewBox redraws the preview and passes border and alpha images
 * to the main form.
 */
using System;
using System.Collections.Generic;
using SEForms.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Threading;
using GalleNia.SelraFen;
using GalleNia.DataHandling;

namespace GalleNia.tabs.border
{
    public class BorderSelectionPanel : tabs.common.BaseSelectionPanel
    {
        /// <summary>
        /// Handoff record between the worker thread and the timer: the worker sets image and then
        /// loaded, and the timer sets taken once it has shown the image.
        /// </summary>
        private class ThumbThreadList
        {
            public Image image;
            public bool loaded;
            public bool taken;
            public int id;
            public ThumbThreadList()
            {
            }
        }

        /// <summary>
        /// Static, so all panels share one border list, loaded lazily on first use.
        /// </summary>
        private static List<BEBorderItem> _items = null;

        private SEPictureBox _preview = new SEPictureBox();

        /// <summary>
        /// Static thumbnail size from the last rebuild. It starts at -1 so the first RefreshList
        /// always builds the list.
        /// </summary>
        private static int _lastWidth = -1;
        private static int _lastHeight = -1;

        /// <summary>
        /// One properties panel shared by all instances; each selection change points it at a new
        /// border.
        /// </summary>
        private static BG_BorderBasic _panel = null;

        private SETimer _timerThumbThread = null;
        private List<ThumbThreadList> _listThumbThread = new List<ThumbThreadList>();

        public BorderSelectionPanel()
            : base(Properties.Resources.TabBorder, Properties.Resources.TabBorder, Properties.Resources.borders24)
        {
            RefreshList();
            _propertiesBox.Resize += new EventHandler(_propertiesBox_Resize);
            // Called once by hand so the properties control is sized before any real resize event
            // arrives.
            _propertiesBox_Resize(this, null);
        }

        /// <summary>
        /// The longer side of the document maps to 100 px. If the shorter side would then be under
        /// 50, the longer side becomes 200. Examples: 1920x1080 gives 100x56; 4000x1000 gives 25,
        /// so it becomes 200x50; 1080x1920 gives 56x100.
        /// </summary>
        public override void RefreshList()
        {
            int w = 100;
            int h = 100;
            if (MainForm.Instance().getCurrentDoc() != null)
            {
                w = MainForm.Instance().getCurrentDoc().Width;
                h = MainForm.Instance().getCurrentDoc().Height;
            }
            int width = 100;
            int height = 100;

            if (w > h)
            {
                height = height * h / w;
                if (height < 50)
                {
                    width = 200;
                    height = width * h / w;
                }
            }
            else
            {
                width = width * w / h;
                if (width < 50)
                {
                    height = 200;
                    width = height * w / h;
                }
            }

            if (_lastHeight != height || _lastWidth != width)
            {
                // Returns before recording the size, so the list is built on a later call once a
                // document with slides exists.
                if (MainForm.Instance().getCurrentDoc() == null || MainForm.Instance().getCurrentDoc().Slides.Count == 0)
                    return;

                long t1 = DateTime.Now.Ticks;

                _lastWidth = width;
                _lastHeight = height;

                clearItems();

                if (_items == null)
                {
                    _items = BEBorderItem.GetAvailableBorders();
                }

                Brush whiteBrush = new SolidBrush(Color.White);
                Font font = GeneralTool.LoadFont(12, false, false);

                // Replaced so the timer only sees entries for this batch.
                _listThumbThread = new List<ThumbThreadList>();

                Bitmap tempBitmap = new Bitmap(width, height, PixelFormat.Format32bppArgb);
                Graphics gr = Graphics.FromImage(tempBitmap);
                gr.FillRectangle(whiteBrush, 0, 0, width, height);
                gr.DrawRectangle(Pens.Gray, 0, 0, width - 1, height - 1);
                gr.DrawString("loading...", font, Brushes.Gray, new RectangleF(5, 5, width - 10, height - 10));
                gr.Dispose();

                bool last = false;

                int t = 0;
                foreach (BEBorderItem item in _items)
                {
                    if (t == _items.Count - 1)
                        last = true;

                    ThumbThreadList ttl = new ThumbThreadList();
                    ttl.image = null;
                    ttl.loaded = false;
                    ttl.taken = false;
                    ttl.id = item._id;
                    _listThumbThread.Add(ttl);
                    // Each item gets its own clone of the placeholder because the list keeps the
                    // bitmap, and the original is disposed below.
                    addItem(item._id, string.Empty, tempBitmap.Clone() as Bitmap, false, last);
                    t++;
                }

                tempBitmap.Dispose();
                font.Dispose();
                whiteBrush.Dispose();

                // The thread uses the default settings; the IsExiting check in UpdateThumbnails
                // lets it stop when the application is closing.
                Thread thread = new Thread(new ThreadStart(UpdateThumbnails));
                thread.Start();

                if (_timerThumbThread == null)
                {
                    _timerThumbThread = new SETimer();
                    _timerThumbThread.Tick += new EventHandler(OnTick);
                    _timerThumbThread.Interval = 500;
                }
                _timerThumbThread.Enabled = true;

                long t2 = DateTime.Now.Ticks;
                Console.WriteLine("Time to build borders: " + ((t2 - t1) / 10000) + " [ms]");
            }
        }

        /// <summary>
        /// Shows at most two finished thumbnails per 500 ms tick, so 20 borders take at least five
        /// seconds. The timer stops only after a full pass finds every entry taken.
        /// </summary>
        private void OnTick(object sender, EventArgs e)
        {
            bool end = true;
            int max = 2;
            int ii = 0;
            foreach (ThumbThreadList ttl in _listThumbThread)
            {
                if (ttl.taken == false)
                    end = false;
                if (ttl.loaded && !ttl.taken)
                {
                    ttl.taken = true;
                    updateItem(ttl.id, ttl.image, false);
                    ii++;
                }
                if (ii == max)
                    break;
            }
            if (end)
                _timerThumbThread.Enabled = false;
        }

        /// <summary>
        /// Captures the list and size at start. A later RefreshList replaces _listThumbThread, and
        /// the reference check then ends this run so stale thumbnails are not written into the new
        /// batch.
        /// </summary>
        private void UpdateThumbnails()
        {
            List<ThumbThreadList> list = _listThumbThread;
            int thumbWidth = _lastWidth;
            int thumbHeight = _lastHeight;
            foreach (BEBorderItem item in _items)
            {
                if (MainForm.Instance().IsExiting || _listThumbThread != list)
                    return;

                Image thumb = item.GetThumbnail(thumbWidth, thumbHeight);

                // Every entry with a matching id receives the thumbnail.
                foreach (ThumbThreadList ttl in list)
                {
                    if (ttl.id == item._id)
                    {
                        ttl.image = thumb;
                        ttl.loaded = true;
                    }
                }

            }
        }

        /// <summary>
        /// Keeps the first control in the properties box 20 px narrower than the box.
        /// </summary>
        private void _propertiesBox_Resize(object sender, EventArgs e)
        {
            if (_propertiesBox.NumberControls > 0)
            {
                Size s = _propertiesBox.Size;
                _propertiesBox.GetControl(0).Size = new Size(s.Width - 20, s.Height);
            }
        }

        /// <summary>
        /// Layout: a 70 px label on the left, a 500 px preview, then the thumbnail list. The
        /// properties box takes the lower half, capped at 340 px. Example: height 800 gives a 340
        /// px properties box and a 460 px preview.
        /// </summary>
        protected override void OnResize()
        {
            Size tempSize = this.Size;
            int height = 300;

            height = tempSize.Height / 2;
            if (height > 340)
                height = 340;

            _verticalLabel.Location = new Point(0, 0);
            _verticalLabel.Size = new Size(70, tempSize.Height + 1);

            _preview.Location = new Point(70,0);
            _preview.Size = new Size(500, tempSize.Height - height);
            
            _listview.Location = new Point(70 + 500, 0);
            _listview.Size = new Size(tempSize.Width - 70 - 500, tempSize.Height - height);

            _propertiesBox.Location = new Point(70, tempSize.Height - height);
            _propertiesBox.Size = new Size(tempSize.Width - 70, height);
            _propertiesBox.BackgroundImage = SESkin.BackgroundBGImage;
            _propertiesBox.BackgroundImageLayout = SEPanel.TBackgroundImageLayout.STRETCH;
            _noProperties.Location = new Point(0, _propertiesBox.Size.Height / 2 - 15);
            _noProperties.Size = new Size(_propertiesBox.Size.Width, 30);

            UpdatePreviewBox();
        }

        protected override void setLayout()
        {
            // The preview is added before the base layout adds the shared controls.
            this.Add(_preview);
            base.setLayout();
        }

        protected override SEPanel OnSelectionChange(int id)
        {
            GalleNia.DataHandling.SEBorder border = CurrentFile.getBorderFromSlideID(CurrentFile.Slides[CurrentSlide].ID);

            if (_items == null)
            {
                _items = BEBorderItem.GetAvailableBorders();
            }
            foreach (BEBorderItem item in _items)
            {
                // Settings are copied only when the chosen id differs from the slide's current
                // type, so choosing the same border again keeps the user's edits.
                if (item._id == id && item._id != border.TypeID)
                {
                    border.TypeID = id;
                    border.Mode = item._mode;
                    border.UseBorder = item._useBorder;
                    border.UseAlpha = item._useAlpha;
                    border.Corner0 = item._corners[0];
                    border.Corner1 = item._corners[1];
                    border.Corner2 = item._corners[2];
                    border.Corner3 = item._corners[3];
                    border.Border0 = item._borders[0];
                    border.Border1 = item._borders[1];
                    border.Border2 = item._borders[2];
                    border.Border3 = item._borders[3];
                    border.CornerAlpha0 = item._corners_alpha[0];
                    border.CornerAlpha1 = item._corners_alpha[1];
                    border.CornerAlpha2 = item._corners_alpha[2];
                    border.CornerAlpha3 = item._corners_alpha[3];
                    border.BorderAlpha0 = item._borders_alpha[0];
                    border.BorderAlpha1 = item._borders_alpha[1];
                    border.BorderAlpha2 = item._borders_alpha[2];
                    border.BorderAlpha3 = item._borders_alpha[3];
                    border.Color = item._color;
                    border.Scale = item._scale;
                }
            }

            if (_panel == null)
            {
                _panel = new BG_BorderBasic(border, this);
            }
            else
            {
                _panel.Border = border;
            }

            Size s = _propertiesBox.Size;
            _panel.Size = new Size(s.Width - 20, s.Height);

            this.UpdatePreviewBox();

            return _panel;
        }

        protected override int GetSelectedType()
        {
            SEBorder border = CurrentFile.getBorderFromSlideID(CurrentFile.Slides[CurrentSlide].ID);
            return border.TypeID;
        }

        /// <summary>
        /// Fits the document's aspect ratio inside the preview minus a 20 px margin, never larger
        /// than the document itself. Example: 480x440 available and a 1920x1080 document give
        /// 480x270; a 320x240 document stays 320x240.
        /// </summary>
        public override void UpdatePreviewBox()
        {
            if (CurrentSlide == -1)
                return;
            if (CurrentFile == null)
                return;

            SEBorder border = CurrentFile.getBorderFromSlideID(CurrentFile.Slides[CurrentSlide].ID);
            int width = _preview.Size.Width;
            int height = _preview.Size.Height;
            width -= 20;
            height -= 20;

            int realWidth = width;
            int realHeight = height;

            int w = MainForm.Instance().getCurrentDoc().Width;
            int h = MainForm.Instance().getCurrentDoc().Height;

            if (w > h)
            {
                realHeight = width * h / w;
                if (realHeight > height)
                {
                    realHeight = height;
                    realWidth = realHeight * w / h;
                }
            }
            else
            {
                realWidth = height * w / h;
                if (realWidth > width)
                {
                    realWidth = width;
                    realHeight = realWidth * h / w;
                }
            }

            if (realWidth > w)
            {
                realWidth = w;
                realHeight = h;
            }

            // Skipped only when both sides are under 2 px.
            if (realWidth < 2 && realHeight < 2)
                return;
            _preview.Image = BEBorderItem.GetThumbnail(realWidth, realHeight, border);
            base.UpdatePreviewBox();

            // Border and alpha images are sent only when the border enables them; otherwise null
            // is passed for each.
            Image brd = null;
            if (border.UseBorder)
                brd = BEBorderItem.GetBorder(border);
            Image alp = null;
            if (border.UseAlpha)
                alp = BEBorderItem.GetAlpha(border);
            MainForm.Instance().setBorderImage(brd, alp);
        }
    }
}
