/*
 * Hosts one view inside a bordered Panel that scrolls on its own. CenterView places that view, and
 * it runs when the panel is resized, when the view's size changes and when Center or InnerView is
 * set. With Center on, a view smaller than the viewport sits in its middle, and on an axis where
 * it is larger it starts at 0, so it can be scrolled from its edge.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// A scrolling viewport around one view (InnerView). With Center, a view smaller than the
    /// viewport is kept in its middle.
    /// </summary>
    public class SEScrollControl : SEControl
    {
        private SEControl _view;
        private bool _hScroll = true;
        private bool _vScroll = true;
        private bool _center;

        public SEScrollControl()
        {
            Panel panel = new Panel();
            panel.AutoScroll = true;
            panel.BorderStyle = BorderStyle.FixedSingle;
            panel.Resize += delegate { CenterView(); };
            _innerControl = panel;
        }

        private Panel Panel
        {
            get { return (Panel)_innerControl; }
        }

        public SEControl InnerView
        {
            set
            {
                // Clearing first keeps only one view in the panel, the one given last.
                Panel.Controls.Clear();
                _view = value;
                Panel.Controls.Add(value.InnerControl);
                value.InnerControl.SizeChanged += delegate { CenterView(); };
                CenterView();
            }
        }

        /// <summary>
        /// The viewport scrolls while either scroll direction is on.
        /// </summary>
        public bool HScroll
        {
            set
            {
                _hScroll = value;
                // Panel has only one AutoScroll switch, so scrolling goes off only when both flags
                // are false.
                Panel.AutoScroll = _hScroll || _vScroll;
            }
        }

        public bool VScroll
        {
            set
            {
                _vScroll = value;
                Panel.AutoScroll = _hScroll || _vScroll;
            }
        }

        public bool Border
        {
            set { Panel.BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }

        public bool Center
        {
            set
            {
                _center = value;
                CenterView();
            }
        }

        private void CenterView()
        {
            if (!_center || _view == null)
                return;
            Size area = Panel.ClientSize;
            Size size = _view.InnerControl.Size;
            // With a 300 by 200 viewport and a 100 by 50 view, the view goes to (100, 75); a view
            // 400 wide gets x 0.
            _view.InnerControl.Location = new Point(Math.Max(0, (area.Width - size.Width) / 2), Math.Max(0, (area.Height - size.Height) / 2));
        }
    }
}
