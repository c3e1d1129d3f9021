using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SEForms.Forms;
using GalleNia.DataHandling;

namespace GalleNia.tabs.main
{
    /// <summary>
    /// The slide strip on the left of the main window: one row per slide with its number and its
    /// thumbnail from ThumbnailManager, the selected row highlighted. A click selects a slide and
    /// tells MainForm (OnSlideSelection); a right click selects it and opens a menu whose
    /// Duplicate and Delete call MainForm.OnSlideDuplicate and OnSlideDelete. Setting
    /// SelectedSlide from code only moves the highlight: MainForm calls OnSlideSelection itself.
    /// </summary>
    public class SlidePanel : SEControl
    {
        /// <summary>
        /// Row height, a 64 pixel thumbnail (SESlideView.GetThumbnail) with 8 pixels above and
        /// below.
        /// </summary>
        private const int ITEM_HEIGHT = 80;
        private const int THUMB_X = 40;

        private const int MENU_DUPLICATE = 1;
        private const int MENU_DELETE = 2;

        private readonly Panel _scrollPanel;
        private readonly StripControl _strip;
        private readonly List<SESlide> _slides = new List<SESlide>();
        private int _selectedSlide = -1;
        private int _storedScroll;
        private MainForm _mainForm;

        public SlidePanel()
        {
            _scrollPanel = new Panel();
            _scrollPanel.AutoScroll = true;
            _scrollPanel.BackColor = SESkin.BGColor;
            _strip = new StripControl(this);
            _scrollPanel.Controls.Add(_strip);
            _scrollPanel.Resize += delegate(object sender, EventArgs e) { UpdateStripSize(); };
            _innerControl = _scrollPanel;
        }

        public MainForm MainForm
        {
            set { _mainForm = value; }
        }

        /// <summary>
        /// Index of the highlighted slide, -1 for none. The row is scrolled into view.
        /// </summary>
        public int SelectedSlide
        {
            get { return _selectedSlide; }
            set
            {
                _selectedSlide = value;
                _strip.Invalidate();
                if (value < 0)
                {
                    return;
                }

                int top = value * ITEM_HEIGHT;
                int viewTop = -_scrollPanel.AutoScrollPosition.Y;
                int viewHeight = _scrollPanel.ClientSize.Height;
                if (top < viewTop)
                {
                    _scrollPanel.AutoScrollPosition = new Point(0, top);
                }
                else if (top + ITEM_HEIGHT > viewTop + viewHeight)
                {
                    _scrollPanel.AutoScrollPosition = new Point(0, top + ITEM_HEIGHT - viewHeight);
                }
            }
        }

        public int GetSlideNumber()
        {
            return _slides.Count;
        }

        /// <summary>
        /// Puts the slide in row index; MainForm adds the slides in order.
        /// </summary>
        public void AddSlide(SESlide slide, int index)
        {
            _slides.Insert(index, slide);
            UpdateStripSize();
        }

        /// <summary>
        /// Empties the strip. The selection index is kept, for the caller to set again.
        /// </summary>
        public void RemoveAllSlides()
        {
            _slides.Clear();
            UpdateStripSize();
        }

        /// <summary>
        /// Redraws the selected row with the thumbnail ThumbnailManager holds now.
        /// </summary>
        public void UpdateSelectedSlide()
        {
            UpdateSlideThumbnail(_selectedSlide);
        }

        public void UpdateSlideThumbnail(int index)
        {
            _strip.Invalidate(new Rectangle(0, index * ITEM_HEIGHT, _strip.Width, ITEM_HEIGHT));
        }

        public void StoreScrollValue()
        {
            _storedScroll = -_scrollPanel.AutoScrollPosition.Y;
        }

        public void RestoreScrollValue()
        {
            _scrollPanel.AutoScrollPosition = new Point(0, _storedScroll);
        }

        public void ReInitScrollValue()
        {
            _scrollPanel.AutoScrollPosition = new Point(0, 0);
        }

        private void UpdateStripSize()
        {
            // As narrow as the room left by the vertical scroll bar a taller strip brings, so no
            // horizontal one appears.
            int height = Math.Max(_slides.Count * ITEM_HEIGHT, 1);
            int width = _scrollPanel.Width - (height > _scrollPanel.Height ? SystemInformation.VerticalScrollBarWidth : 0);
            _strip.Location = new Point(0, _scrollPanel.AutoScrollPosition.Y);
            _strip.Size = new Size(width, height);
            _strip.Invalidate();
        }

        private void OnStripMouseDown(MouseEventArgs e)
        {
            int index = e.Y / ITEM_HEIGHT;
            if (index < 0 || index >= _slides.Count || _mainForm == null)
            {
                return;
            }

            if (index != _selectedSlide)
            {
                SelectedSlide = index;
                _mainForm.OnSlideSelection(index);
            }

            if (e.Button == MouseButtons.Right)
            {
                SEContextMenu menu = new SEContextMenu();
                // Read by name: no generated resource property holds this string.
                menu.AddItem(MENU_DUPLICATE, Properties.Resources.ResourceManager.GetString("ContextMenuDuplicateSlide"));
                menu.AddItem(MENU_DELETE, Properties.Resources.ToolbarRemoveSlideText, _slides.Count > 1);
                menu.Clicked += delegate(object sender, EventArgs ea)
                {
                    if (SEContextMenu.LastSelectedId == MENU_DUPLICATE)
                        _mainForm.OnSlideDuplicate();
                    else if (SEContextMenu.LastSelectedId == MENU_DELETE)
                        _mainForm.OnSlideDelete();
                };
                Point p = _scrollPanel.PointToClient(_strip.PointToScreen(e.Location));
                menu.Show(this, p.X, p.Y);
            }
        }

        /// <summary>
        /// Rows: the slide number on the left and the thumbnail at THUMB_X. A slide whose
        /// thumbnail is not in the cache yet gets an empty frame.
        /// </summary>
        private void PaintStrip(Graphics g, Rectangle clip)
        {
            Color back = SESkin.BGColor;
            Brush textBrush = back.GetBrightness() < 0.5f ? Brushes.White : Brushes.Black;
            using (Brush selectionBrush = new SolidBrush(SystemColors.Highlight))
            {
                for (int i = clip.Top / ITEM_HEIGHT; i < _slides.Count && i * ITEM_HEIGHT < clip.Bottom; i++)
                {
                    int top = i * ITEM_HEIGHT;
                    if (i == _selectedSlide)
                    {
                        g.FillRectangle(selectionBrush, 2, top + 2, _strip.Width - 4, ITEM_HEIGHT - 4);
                    }
                    g.DrawString((i + 1).ToString(), _strip.Font, textBrush, 8, top + 8);

                    Image thumb = ThumbnailManager.GetThumbnail(_slides[i].Name) as Image;
                    if (thumb != null)
                    {
                        g.DrawImage(thumb, THUMB_X, top + 8, thumb.Width, thumb.Height);
                    }
                    else
                    {
                        g.DrawRectangle(Pens.Gray, THUMB_X, top + 8, 70, 64);
                    }
                }
            }
        }

        /// <summary>
        /// The drawn strip, as tall as all the rows; the panel around it scrolls.
        /// </summary>
        private class StripControl : Control
        {
            private readonly SlidePanel _owner;

            public StripControl(SlidePanel owner)
            {
                _owner = owner;
                DoubleBuffered = true;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                base.OnPaint(e);
                _owner.PaintStrip(e.Graphics, e.ClipRectangle);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                _owner.OnStripMouseDown(e);
            }
        }
    }
}
