using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A pop-up menu whose items carry ids. Inside the Clicked handler LastSelectedId holds the id
    /// of the chosen item and, for a check item, LastCheckValue its new check state.
    /// </summary>
    public class SEContextMenu : SEBase
    {
        public static int LastSelectedId;
        public static bool LastCheckValue;

        private readonly Dictionary<int, ToolStripMenuItem> _items = new Dictionary<int, ToolStripMenuItem>();

        public event EventHandler Clicked;

        public SEContextMenu()
        {
            _innerControl = new ContextMenuStrip();
        }

        private ContextMenuStrip Menu
        {
            get { return (ContextMenuStrip)_innerControl; }
        }

        public void AddItem(int id, string text, bool enabled = true, Image image = null)
        {
            Menu.Items.Add(CreateItem(id, text, enabled, false, false, image));
        }

        public void AddCheckItem(int id, string text, bool check)
        {
            Menu.Items.Add(CreateItem(id, text, true, true, check, null));
        }

        /// <summary>
        /// Adds an item to the sub-menu of the item parentId, which must be added first.
        /// </summary>
        public void AddSubItem(int id, int parentId, string text, bool enabled)
        {
            _items[parentId].DropDownItems.Add(CreateItem(id, text, enabled, false, false, null));
        }

        public void AddSubCheckItem(int id, int parentId, string text, bool check)
        {
            _items[parentId].DropDownItems.Add(CreateItem(id, text, true, true, check, null));
        }

        public void AddSeparator()
        {
            Menu.Items.Add(new ToolStripSeparator());
        }

        /// <summary>
        /// Opens the menu at x, y in the owner's coordinates.
        /// </summary>
        public void Show(SEControl owner, int x, int y)
        {
            Menu.Show(owner.InnerControl, new Point(x, y));
        }

        private ToolStripMenuItem CreateItem(int id, string text, bool enabled, bool checkItem, bool check, Image image)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text, image);
            item.Enabled = enabled;
            item.Checked = check;
            item.Click += delegate(object sender, EventArgs e)
            {
                // An item that opens a sub-menu is not a choice.
                if (item.HasDropDownItems)
                    return;
                if (checkItem)
                    item.Checked = !item.Checked;
                LastSelectedId = id;
                LastCheckValue = item.Checked;
                if (Clicked != null)
                    Clicked(this, e);
            };
            _items[id] = item;
            return item;
        }
    }
}
