using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Tabs, each showing one page control that fills it. The dark flag gives the pages a dark
    /// background, for the dark skins.
    /// </summary>
    public class SETabControl : SEControl
    {
        private bool _dark;

        public SETabControl(bool dark)
        {
            TabControl tabs = new TabControl();
            tabs.ImageList = new ImageList();
            tabs.ImageList.ColorDepth = ColorDepth.Depth32Bit;
            tabs.ImageList.ImageSize = new Size(24, 24);
            _innerControl = tabs;
            _dark = dark;
        }

        private TabControl Tabs
        {
            get { return (TabControl)_innerControl; }
        }

        public void AddTab(string title, SEControl page)
        {
            AddTab(title, page, null);
        }

        public void AddTab(string title, SEControl page, Image icon)
        {
            TabPage tab = new TabPage(title);
            if (_dark)
                tab.BackColor = Color.FromArgb(60, 60, 60);
            if (icon != null)
            {
                Tabs.ImageList.Images.Add(icon);
                tab.ImageIndex = Tabs.ImageList.Images.Count - 1;
            }
            page.InnerControl.Dock = DockStyle.Fill;
            tab.Controls.Add(page.InnerControl);
            Tabs.TabPages.Add(tab);
        }

        /// <summary>
        /// Removes the tab showing the page; the page can be added again later.
        /// </summary>
        public void RemoveTab(SEControl page)
        {
            foreach (TabPage tab in Tabs.TabPages)
            {
                if (tab.Controls.Contains(page.InnerControl))
                {
                    tab.Controls.Remove(page.InnerControl);
                    Tabs.TabPages.Remove(tab);
                    return;
                }
            }
        }

        public int SelectedIndex
        {
            get { return Tabs.SelectedIndex; }
        }
    }
}
