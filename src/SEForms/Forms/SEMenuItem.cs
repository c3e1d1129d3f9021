using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A menu or a menu item. Top-level menus go to SEForm.AddMenuItem; items and sub-menus are
    /// added to their menu with AddItem.
    /// </summary>
    public class SEMenuItem : SEBase
    {
        public event EventHandler Clicked;

        public SEMenuItem(string text)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Click += delegate(object sender, EventArgs e)
            {
                if (Clicked != null)
                    Clicked(this, e);
            };
            _innerControl = item;
        }

        private ToolStripMenuItem Item
        {
            get { return (ToolStripMenuItem)_innerControl; }
        }

        public bool Enabled
        {
            get { return Item.Enabled; }
            set { Item.Enabled = value; }
        }

        /// <summary>
        /// The check mark; a click does not change it, the Clicked handler does.
        /// </summary>
        public bool Checked
        {
            get { return Item.Checked; }
            set { Item.Checked = value; }
        }

        internal string Text
        {
            get { return Item.Text; }
            set { Item.Text = value; }
        }

        internal bool Visible
        {
            set { Item.Visible = value; }
        }

        public void AddItem(SEMenuItem item)
        {
            Item.DropDownItems.Add((ToolStripMenuItem)item._innerControl);
        }

        public void AddSeparator()
        {
            Item.DropDownItems.Add(new ToolStripSeparator());
        }

        public void SetImage(Image image)
        {
            Item.Image = image;
        }

        /// <summary>
        /// Control and the letter: "N" is Ctrl+N.
        /// </summary>
        public void SetLetterShortcut(string letter)
        {
            Item.ShortcutKeys = Keys.Control | (Keys)Enum.Parse(typeof(Keys), letter.ToUpperInvariant());
        }

        /// <summary>
        /// The function key of that number: "5" is F5.
        /// </summary>
        public void SetFunctionKeyShortcut(string number)
        {
            Item.ShortcutKeys = (Keys)Enum.Parse(typeof(Keys), "F" + number);
        }
    }
}
