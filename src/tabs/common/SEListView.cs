using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SEForms.Forms;

namespace GalleNia.tabs.common
{
    /// <summary>
    /// Icon list: one picture and caption per item, each item known by the id it was added with.
    /// Selected reads and sets that id, -1 when nothing is selected. SelectionChanged and
    /// DoubleClick are raised for the user's actions only, never for a selection set in code.
    /// A right click selects the item under the pointer, raises BeforeContextMenu and then opens
    /// ContextMenu, so a BeforeContextMenu handler can still replace the menu.
    /// </summary>
    public class SEListView : SEControl
    {
        private readonly ListView _list;
        private readonly ImageList _images = new ImageList();

        /// <summary>
        /// Own copies of the added pictures, in item order, kept to redraw the icons when
        /// ImageSize changes.
        /// </summary>
        private readonly List<Image> _originals = new List<Image>();

        private bool _imageSizeSet;
        private bool _settingSelection;

        /// <summary>
        /// Id of the selected item, kept here because the native list reports no selection
        /// before it is first shown.
        /// </summary>
        private int _selected = -1;
        private SEContextMenu _contextMenu;

        public event EventHandler SelectionChanged;
        public event EventHandler DoubleClick;
        public event EventHandler BeforeContextMenu;

        /// <summary>
        /// Dark when the skin is one of the dark ones, as the panels around it are.
        /// </summary>
        public SEListView()
            : this(SESkin.Skin == SESkin.Style.BLACK || SESkin.Skin == SESkin.Style.BLUE)
        {
        }

        /// <summary>
        /// dark draws light captions on the skin's background colour, in the manner of
        /// SETabControl(bool).
        /// </summary>
        public SEListView(bool dark)
        {
            _list = new ListView();
            _list.View = View.LargeIcon;
            _list.MultiSelect = false;
            _list.HideSelection = false;
            _images.ColorDepth = ColorDepth.Depth32Bit;
            _list.LargeImageList = _images;
            if (dark)
            {
                _list.BackColor = SESkin.BGColor;
                _list.ForeColor = Color.White;
            }

            _list.ItemSelectionChanged += delegate(object sender, ListViewItemSelectionChangedEventArgs e)
            {
                if (_settingSelection)
                    return;
                // Deselecting the old item is part of every change, so only the new selection is
                // reported.
                if (e.IsSelected)
                {
                    _selected = (int)e.Item.Tag;
                    if (SelectionChanged != null)
                        SelectionChanged(this, EventArgs.Empty);
                }
                else if ((int)e.Item.Tag == _selected)
                {
                    _selected = -1;
                }
            };
            _list.DoubleClick += delegate(object sender, EventArgs e)
            {
                if (DoubleClick != null)
                    DoubleClick(this, e);
            };
            _list.MouseUp += _list_MouseUp;
            _innerControl = _list;
        }

        /// <summary>
        /// Size every icon is drawn at. Without it, the first picture added to an empty list gives
        /// the size.
        /// </summary>
        public Size ImageSize
        {
            set
            {
                _imageSizeSet = true;
                SetIconSize(value);
            }
        }

        public SEContextMenu ContextMenu
        {
            set { _contextMenu = value; }
        }

        public int Selected
        {
            get { return _selected; }
            set
            {
                _selected = -1;
                _settingSelection = true;
                foreach (ListViewItem item in _list.Items)
                {
                    item.Selected = ((int)item.Tag == value);
                    if ((int)item.Tag == value)
                    {
                        _selected = value;
                        // Scrolling a list that is not on screen leaves it scrolled past its items
                        // once it is laid out (Mono).
                        if (_list.Visible)
                            item.EnsureVisible();
                    }
                }
                _settingSelection = false;
            }
        }

        /// <summary>
        /// Adds an item at the end. The picture is copied and fitted into the icon size keeping its
        /// proportions, so the caller may dispose it; a null picture gives an empty icon.
        /// </summary>
        public void Add(int id, string text, Image image)
        {
            if (_list.Items.Count == 0 && !_imageSizeSet && image != null)
                SetIconSize(image.Size);

            _originals.Add(image == null ? null : new Bitmap(image));
            _images.Images.Add(Fit(image));
            ListViewItem item = new ListViewItem(text, _images.Images.Count - 1);
            item.Tag = id;
            _list.Items.Add(item);
        }

        /// <summary>
        /// Replaces the picture of the item with this id. Nothing happens when no item has it.
        /// </summary>
        public void SetImage(int id, Image image)
        {
            for (int i = 0; i < _list.Items.Count; i++)
            {
                if ((int)_list.Items[i].Tag == id)
                {
                    if (_originals[i] != null)
                        _originals[i].Dispose();
                    _originals[i] = image == null ? null : new Bitmap(image);
                    _images.Images[i] = Fit(image);
                    _list.Invalidate();
                }
            }
        }

        public void Clear()
        {
            _selected = -1;
            _list.Items.Clear();
            _images.Images.Clear();
            foreach (Image i in _originals)
            {
                if (i != null)
                    i.Dispose();
            }
            _originals.Clear();
        }

        private void _list_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Right)
                return;

            ListViewItem hit = _list.GetItemAt(e.X, e.Y);
            if (hit != null && !hit.Selected)
                hit.Selected = true;

            if (BeforeContextMenu != null)
                BeforeContextMenu(this, EventArgs.Empty);
            if (_contextMenu != null)
                _contextMenu.Show(this, e.X, e.Y);
        }

        /// <summary>
        /// The image list holds pictures of one size only, so a new size redraws every icon from
        /// the kept copies. The list is detached and attached again so it lays the items out anew.
        /// </summary>
        private void SetIconSize(Size size)
        {
            _list.LargeImageList = null;
            _images.Images.Clear();
            _images.ImageSize = size;
            foreach (Image i in _originals)
                _images.Images.Add(Fit(i));
            _list.LargeImageList = _images;
        }

        /// <summary>
        /// Draws the picture centred in a transparent icon, scaled to fit it. For example a
        /// 120 x 40 button in 64 x 64 icons is drawn 64 x 21, 21 pixels from the top.
        /// </summary>
        private Bitmap Fit(Image image)
        {
            Size s = _images.ImageSize;
            Bitmap bmp = new Bitmap(s.Width, s.Height);
            if (image == null)
                return bmp;

            float scale = Math.Min((float)s.Width / image.Width, (float)s.Height / image.Height);
            int w = (int)(image.Width * scale);
            int h = (int)(image.Height * scale);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, (s.Width - w) / 2, (s.Height - h) / 2, w, h);
            }
            return bmp;
        }
    }
}
