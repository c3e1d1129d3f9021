/*
 * Runs a selection panel for a document's banner background: a list of background types shown as
 * thumbnails, a large preview of the current slide's background, and a properties panel for the
 * chosen type. RefreshList sizes thumbnails from the document's aspect ratio and fills the list
 * with a placeholder image. It then starts a worker thread that renders the real thumbnails into
 * shared ThumbThreadList records. A UI timer polls those records every 500 ms and swaps in
 * finished thumbnails. Selecting an item rewrites the slide background's type and reuses one
 * static properties panel.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using System.Drawing;

using SEForms.Forms;
using GalleNia.DataHandling;
using GalleNia.Properties;
using GalleNia.tabs.common;


namespace GalleNia.SelraFen
{
    class BannerBackgroundSelectionPanel : BaseSelectionPanel
    {
        private SEPictureBox _preview = new SEPictureBox();
        /// <summary>
        /// Static, so the background list is loaded once lazily and shared by every instance of the
        /// panel.
        /// </summary>
        static private List<BEBackgroundItem> _items;
        /// <summary>
        /// Static properties panel, created on the first selection and only re-pointed at a new
        /// background afterwards.
        /// </summary>
        private static BG_BannerBasic _panel;

        public BannerBackgroundSelectionPanel()
            : base(Resources.TitleBackgroundChoice, Resources.TitleBackgroundProperties, Resources.background)
        {
            RefreshList();
            // The handler is also called once directly so an existing first control gets sized
            // before any resize event fires.
            _propertiesBox.Resize += new EventHandler(_propertiesBox_Resize);
            _propertiesBox_Resize(this, null);
        }

        /// <summary>
        /// Thumbnail size of the last build; -1 forces the first build, and the worker thread reads
        /// these as the render size.
        /// </summary>
        private static int _lastWidth = -1;
        private static int _lastHeight = -1;
        public override void RefreshList()
        {
            // Falls back to 100x100 when no document is open.
            int width = 100, height = 100;
            if (MainForm.Instance().getCurrentDoc() != null)
            {
                width = MainForm.Instance().getCurrentDoc().Width;
                height = MainForm.Instance().getCurrentDoc().Height;
            }
            int itemWidth = 100, itemHeight = 100;
            // Fits the thumbnail to the document's aspect ratio, widening to 200 if the short side
            // falls below 50. For 1920x1080: 100*1080/1920 = 56, so 100x56. For 4000x1000: 25 <
            // 50, so 200x50. For 1080x1920 the else branch gives 56x100.
            if (width > height)
            {
                itemHeight = (itemWidth * height) / width;
                if (itemHeight < 50)
                {
                    itemWidth = 200;
                    itemHeight = (itemWidth * height) / width;
                }
            }
            else
            {
                itemWidth = (itemHeight * width) / height;
                if (itemWidth < 50)
                {
                    itemHeight = 200;
                    itemWidth = (itemHeight * width) / height;
                }
            }


            // The list is rebuilt only when the size changes. The early return happens before the
            // size is stored, so a later call retries once a document with slides exists.
            if (_lastHeight != itemHeight || _lastWidth != itemWidth)
            {
                if (MainForm.Instance().getCurrentDoc() == null || MainForm.Instance().getCurrentDoc().Slides.Count == 0)
                {
                    return;
                }

                _lastWidth = itemWidth;
                _lastHeight = itemHeight;
                DateTime co = DateTime.Now;
                long ticksAll = co.Ticks;

                this.clearItems();
                if (_items == null)
                {
                    _items = BEBackgroundItem.GetAvailableBackgrounds();
                }

                DateTime dt = DateTime.Now;
                long _ticks = dt.Ticks;


                Brush whiteBrush = new SolidBrush(Color.White);
                Font whiteFont = GeneralTool.LoadFont(12, false, false);

                _listThumbThread = new List<ThumbThreadList>();

                // One placeholder is drawn once and cloned for each item; the original is disposed
                // after the loop.
                Bitmap bmp = new Bitmap(itemWidth, itemHeight, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
                Graphics g = Graphics.FromImage(bmp);
                g.FillRectangle(whiteBrush, 0, 0, itemWidth, itemHeight);
                g.DrawRectangle(System.Drawing.Pens.Gray, 0, 0, itemWidth - 1, itemHeight - 1);
                g.DrawString("loading...", whiteFont, System.Drawing.Brushes.Gray, new RectangleF(5, 5, itemWidth - 10, itemHeight - 10));
                g.Dispose();

                bool lastItem = false;
                int k = 0;
                foreach (BEBackgroundItem item in _items)
                {
                    // Only the final item is passed with lastItem set to true.
                    if (k == _items.Count - 1)
                    {
                        lastItem = true;
                    }
                    // One record per item, matched to its rendered thumbnail by id.
                    ThumbThreadList thre = new ThumbThreadList();
                    thre.image = null;
                    thre.loaded = false;
                    thre.taken = false;
                    thre.id = item._id;
                    _listThumbThread.Add(thre);
                    this.addItem(item._id, "", ((Bitmap)bmp.Clone()), false, lastItem);
                    k++;
                }
                bmp.Dispose();

                whiteFont.Dispose();
                whiteBrush.Dispose();

                long ticks = DateTime.Now.Ticks;
                // Ticks are 100-nanosecond units, so dividing by 10000 gives milliseconds.
                System.Console.WriteLine("Time to build backgrounds: " + ((ticks - _ticks) / 10000) + " [ms]");
                System.Console.WriteLine("Time to build backgrounds tot: " + ((ticks - ticksAll) / 10000) + " [ms]");

                // Rendering happens off the UI thread; the timer below moves results into the
                // list.
                Thread t = new Thread(new ThreadStart(UpdateThumbnails));
                t.Start();

                // The timer is created once per instance and re-enabled by each rebuild.
                if (_timerThumbThread == null)
                {
                    _timerThumbThread = new SETimer();
                    this._timerThumbThread.Tick += new EventHandler(OnTick);
                    _timerThumbThread.Interval = 500;
                }
                _timerThumbThread.Enabled = true;
            }
        }

        SETimer _timerThumbThread;

        /// <summary>
        /// Shared between threads: the worker sets image and then loaded, and the timer sets taken
        /// once the image has been pushed to the list.
        /// </summary>
        class ThumbThreadList
        {
            public Image image;
            public bool loaded;
            public bool taken;
            public int id;

            public ThumbThreadList()
            {

            }
        }

        List<ThumbThreadList> _listThumbThread = new List<ThumbThreadList>();
        private void OnTick(Object sender, EventArgs e)
        {
            bool allTaken = true;
            int k = 0;
            // At most two thumbnails are pushed per 500 ms tick.
            int meXTake = 2;
            foreach (ThumbThreadList thr in _listThumbThread)
            {
                if (!thr.taken)
                {
                    // Set before taken is updated, so a tick that hands out any thumbnail never
                    // disables the timer. Only a tick that finds every record already taken stops
                    // it.
                    allTaken = false;
                }
                if (thr.loaded && !thr.taken)
                {
                    thr.taken = true;
                    this.updateItem(thr.id, thr.image, false);
                    k++;
                }
                if (k == meXTake)
                {
                    break;
                }
            }
            if (allTaken)
            {
                _timerThumbThread.Enabled = false;
            }
        }
        private void UpdateThumbnails()
        {
            // Holds the list reference so this thread keeps writing to the records it was started
            // for.
            List<ThumbThreadList> list = _listThumbThread;
            foreach (BEBackgroundItem item in _items)
            {
                // Stops rendering as soon as the application begins exiting.
                if (MainForm.Instance().IsExiting)
                {
                    return;
                }
                Image thumb = item.GetThumbnail(_lastWidth, _lastHeight, true);
                foreach (ThumbThreadList thr in list)
                {
                    // Every record with the item's id receives the same thumbnail.
                    if (thr.id == item._id)
                    {
                        thr.image = thumb;
                        thr.loaded = true;
                    }
                }
            }
        }

        void _propertiesBox_Resize(object sender, EventArgs e)
        {
            if (_propertiesBox.NumberControls > 0)
            {
                Size s = _propertiesBox.Size;
                // Keeps the first control 20 pixels narrower than the box, the same width
                // OnSelectionChange gives the panel.
                _propertiesBox.GetControl(0).Size = new Size(s.Width - 20, s.Height);
            }
        }
        protected override void OnResize()
        {
            Size s = this.Size;

            int h = 300;

            // The properties area gets half the panel height, capped at 340: a height of 500 gives
            // 250, and 900 gives 340.
            h = s.Height / 2;
            if (h > 340)
            {
                h = 340;
            }

            // A 70-pixel label on the left, a 500-pixel preview and the list across the top, and
            // the properties box below, starting at x = 70.
            _verticalLabel.Location = new Point(0, 0);
            _verticalLabel.Size = new Size(70, s.Height + 1);
            _preview.Location = new Point(70, 0);
            _preview.Size = new Size(500, s.Height - h);

            _listview.Location = new Point(70 + 500, 0);
            _listview.Size = new Size(s.Width - 70 - 500, s.Height - h);

            _propertiesBox.Location = new Point(70, s.Height - h);
            _propertiesBox.Size = new Size(s.Width - 70, h);
            _propertiesBox.BackgroundImage = SESkin.BackgroundBGImage;
            _propertiesBox.BackgroundImageLayout = SEPanel.TBackgroundImageLayout.STRETCH;


            _noProperties.Location = new Point(0, _propertiesBox.Size.Height / 2 - 15);
            _noProperties.Size = new Size(_propertiesBox.Size.Width, 30);


            UpdatePreviewBox();
        }

        protected override void setLayout()
        {
            // The preview is added before the base layout adds the shared controls.
            Add(_preview);
            base.setLayout();
        }

        protected override SEPanel OnSelectionChange(int id)
        {
            SEBackground sebg = CurrentFile.getBackground(CurrentFile.Slides[CurrentSlide].BackgroundID);

            if (_items == null)
            {
                _items = BEBackgroundItem.GetAvailableBackgrounds();
            }
            foreach (BEBackgroundItem item in _items)
            {
                // Parameters are reset to the item's defaults only when the type actually changes,
                // so reselecting the current type keeps its edited settings.
                if (item._id == id && item._id != sebg.TypeID)
                {
                    sebg.Parameters = item.GetParameterString();
                }
            }

            sebg.TypeID = id;
            if (_panel == null)
            {
                _panel = new BG_BannerBasic(sebg);
            }
            else
            {
                _panel.Background = sebg;
            }
            // The same panel object is returned on every selection, with its background and size
            // updated.
            _panel.Parent = this;

            Size s = this._propertiesBox.Size;
            _panel.Size = new Size(s.Width - 20, s.Height);
            return _panel;
        }
        protected override int GetSelectedType()
        {
            SEBackground sebg = CurrentFile.getBackground(CurrentFile.Slides[CurrentSlide].BackgroundID);
            // Reports the current slide background's type id as the selected item.
            return sebg.TypeID;
        }

        public override void UpdatePreviewBox()
        {
            if (CurrentSlide == -1)
            {
                return;
            }
            {
                if (CurrentFile == null)
                {
                    return;
                }
                SEBackground sebg = CurrentFile.getBackground(CurrentFile.Slides[CurrentSlide].BackgroundID);
                int w = this._preview.Size.Width, h = this._preview.Size.Height;
                w -= 20;
                // Leaves a 20-pixel margin inside the preview box.
                h -= 20;

                int resizedToHeight = h, resizedToWidth = w;

                int fullWidth = MainForm.Instance().getCurrentDoc().Width;
                int fullHeight = MainForm.Instance().getCurrentDoc().Height;
                // Fits the document into the preview. With a 520x300 preview (500x280 after the
                // margin) and a 1920x1080 document, the height is 500*1080/1920 = 281. That
                // exceeds 280, so the height becomes 280 and the width 280*1920/1080 = 497.
                if (fullWidth > fullHeight)
                {
                    resizedToHeight = (w * fullHeight) / fullWidth;
                    if (resizedToHeight > h)
                    {
                        // rank up with heigh
                        resizedToHeight = h;
                        resizedToWidth = (resizedToHeight * fullWidth) / fullHeight;
                    }
                }
                else
                {
                    resizedToWidth = (h * fullWidth) / fullHeight;
                    if (resizedToWidth > w)
                    {
                        // rank up with width
                        resizedToWidth = w;
                        resizedToHeight = (resizedToWidth * fullHeight) / fullWidth;
                    }
                }
                // Never enlarges beyond the document: when the fitted width exceeds it, the
                // document's full size is used.
                if (resizedToWidth > fullWidth)
                {
                    resizedToWidth = fullWidth;
                    resizedToHeight = fullHeight;
                }
                // Skips rendering when both sides are below 2 pixels.
                if (resizedToWidth < 2 && resizedToHeight < 2)
                {
                    return;
                }

                // The old image is held until the new one is assigned, and only then disposed.
                Image newBmp = this._preview.Image;

                this._preview.Image = BEBackgroundItem.GetThumbnail(resizedToWidth, resizedToHeight, true, sebg.Parameters);
                if (newBmp != null)
                {
                    newBmp.Dispose();
                }

            }
            base.UpdatePreviewBox();
        }
    }
}
