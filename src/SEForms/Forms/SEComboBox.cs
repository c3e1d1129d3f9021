/*
 * Keeps each entry as a private Item inside the native ComboBox's own item list, so indexes,
 * selection and data all go through that list. A flag raised around selection changes made in code
 * lets the native SelectedIndexChanged reach Clicked only when the user picks an item. Drawing is
 * owner-drawn: DrawItem paints an optional scaled image and then the text, and MeasureItem sizes
 * rows once VariableHeight switches to variable mode.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A drop-down list of items, each a text with an optional image and an int of data, addressed
    /// by the order they were added. Clicked is raised when the user picks an item, not when the
    /// selection is set in code. RightClicked hands over the native MouseEventArgs.
    /// </summary>
    public class SEComboBox : SEControl
    {
        private class Item
        {
            public string _text;
            public Image _image;
            public int _data;

            /// <summary>
            /// The text is what the native list reports for an item, as the drawing does not use
            /// it.
            /// </summary>
            public override string ToString()
            {
                return _text;
            }
        }

        /// <summary>
        /// True only while ClearItems or the SelectedIndex setter changes the native list;
        /// SelectedItem goes through SelectedIndex, so it is covered too.
        /// </summary>
        private bool _settingInCode;

        public event EventHandler RightClicked;

        public SEComboBox()
        {
            ComboBox combo = new ComboBox();
            // DropDownList lets the user only choose from the list, never type a text.
            combo.DropDownStyle = ComboBoxStyle.DropDownList;
            combo.DrawMode = DrawMode.OwnerDrawFixed;
            combo.DrawItem += new DrawItemEventHandler(Combo_DrawItem);
            combo.MeasureItem += new MeasureItemEventHandler(Combo_MeasureItem);
            combo.SelectedIndexChanged += delegate(object s, EventArgs e)
            {
                if (!_settingInCode)
                    RaiseClicked(e);
            };
            combo.MouseUp += delegate(object s, MouseEventArgs e)
            {
                // Raised on release of the right button, with the native MouseEventArgs as the
                // event data.
                if (e.Button == MouseButtons.Right && RightClicked != null)
                    RightClicked(this, e);
            };
            _innerControl = combo;
        }

        private ComboBox Combo
        {
            get { return (ComboBox)_innerControl; }
        }

        public void AddItem(string text)
        {
            AddItem(text, null, 0);
        }

        public void AddItem(string text, Image image)
        {
            AddItem(text, image, 0);
        }

        public void AddItem(string text, Image image, int data)
        {
            Item item = new Item();
            item._text = text;
            item._image = image;
            item._data = data;
            Combo.Items.Add(item);
        }

        public void ClearItems()
        {
            _settingInCode = true;
            Combo.Items.Clear();
            _settingInCode = false;
        }

        /// <summary>
        /// The images are disposed before the list is cleared, so an image also used elsewhere
        /// becomes unusable there.
        /// </summary>
        public void ClearItemsAndDisposeImages()
        {
            foreach (Item item in Combo.Items)
            {
                if (item._image != null)
                    item._image.Dispose();
            }
            ClearItems();
        }

        public int NumberItems
        {
            get { return Combo.Items.Count; }
        }

        /// <summary>
        /// -1 when nothing is selected.
        /// </summary>
        public int SelectedIndex
        {
            get { return Combo.SelectedIndex; }
            set
            {
                _settingInCode = true;
                Combo.SelectedIndex = value;
                _settingInCode = false;
            }
        }

        /// <summary>
        /// The text of the selected item, null when none is. Setting a text that no item has
        /// leaves nothing selected.
        /// </summary>
        public string SelectedItem
        {
            get { return Combo.SelectedItem == null ? null : ((Item)Combo.SelectedItem)._text; }
            set
            {
                int index = -1;
                for (int i = 0; i < Combo.Items.Count; i++)
                {
                    // Texts are compared exactly; with duplicates the first match, the lowest
                    // index, is selected.
                    if (((Item)Combo.Items[i])._text == value)
                    {
                        index = i;
                        break;
                    }
                }
                // An index of -1 clears the selection without raising Clicked.
                SelectedIndex = index;
            }
        }

        public int GetData(int index)
        {
            return ((Item)Combo.Items[index])._data;
        }

        public int SelectedData
        {
            // Expects an item to be selected, as it indexes the list with SelectedIndex.
            get { return GetData(Combo.SelectedIndex); }
        }

        /// <summary>
        /// Each item as high as its image.
        /// </summary>
        public bool VariableHeight
        {
            set { Combo.DrawMode = value ? DrawMode.OwnerDrawVariable : DrawMode.OwnerDrawFixed; }
        }

        public int DropDownHeight
        {
            set
            {
                // Without this, the native control rounds the drop-down height to whole rows.
                Combo.IntegralHeight = false;
                Combo.DropDownHeight = value;
            }
        }

        /// <summary>
        /// Bigger text.
        /// </summary>
        public bool Big
        {
            set { Combo.Font = new Font(Control.DefaultFont.FontFamily, value ? 12f : Control.DefaultFont.Size); }
        }

        /// <summary>
        /// The native control asks for row heights only in variable-height mode. A row is the font
        /// height plus 4, or the image height plus 4 when larger: a 13-pixel font with a 24-pixel
        /// image gives 28.
        /// </summary>
        private void Combo_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            Item item = (Item)Combo.Items[e.Index];
            e.ItemHeight = Combo.Font.Height + 4;
            if (item._image != null && item._image.Height + 4 > e.ItemHeight)
                e.ItemHeight = item._image.Height + 4;
        }

        private void Combo_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            // The index can be -1, for example when nothing is selected; then only the background
            // and focus are drawn.
            if (e.Index >= 0)
            {
                Item item = (Item)Combo.Items[e.Index];
                int x = e.Bounds.X + 2;
                if (item._image != null)
                {
                    // The image keeps its shape and is shrunk to the row's height when taller.
                    int h = Math.Min(item._image.Height, e.Bounds.Height - 2);
                    // Width scales with the height: a 32x16 image in a 14-pixel row gets h = 12
                    // and w = 24, drawn 1 pixel down, and the text starts 28 pixels further right.
                    int w = item._image.Height > 0 ? item._image.Width * h / item._image.Height : 0;
                    e.Graphics.DrawImage(item._image, x, e.Bounds.Y + (e.Bounds.Height - h) / 2, w, h);
                    x += w + 4;
                }
                TextRenderer.DrawText(e.Graphics, item._text, e.Font, new Rectangle(x, e.Bounds.Y, e.Bounds.Right - x, e.Bounds.Height),
                    e.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left);
            }
            e.DrawFocusRectangle();
        }
    }
}
