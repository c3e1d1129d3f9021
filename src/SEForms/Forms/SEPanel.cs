using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SEForms.Clipboard;

namespace SEForms.Forms
{
    /// <summary>
    /// A container of controls, placed by their Location inside it.
    /// </summary>
    public class SEPanel : SEControl
    {
        public enum ControlType
        {
            NONE,
            COLOR
        }

        public enum TBackgroundImageLayout
        {
            STRETCH
        }

        private List<SEControl> _controls = new List<SEControl>();

        public SEPanel() : this(ControlType.COLOR)
        {
        }

        /// <summary>
        /// A NONE panel paints no colour of its own, so its parent shows through (a background
        /// image is still drawn); a COLOR panel paints its BackColor.
        /// </summary>
        public SEPanel(ControlType type)
        {
            Panel panel = new Panel();
            if (type == ControlType.NONE)
                panel.BackColor = Color.Transparent;
            _innerControl = panel;
        }

        public void Add(SEControl c)
        {
            _controls.Add(c);
            InnerControl.Controls.Add(c.InnerControl);
            // As on the Mac, a control added later is drawn over the earlier ones.
            c.InnerControl.BringToFront();
        }

        /// <summary>
        /// The controls in the order they were added.
        /// </summary>
        public SEControl GetControl(int i)
        {
            return _controls[i];
        }

        public int NumberControls
        {
            get { return _controls.Count; }
        }

        public void ClearControls()
        {
            _controls.Clear();
            InnerControl.Controls.Clear();
        }

        public Image BackgroundImage
        {
            set { InnerControl.BackgroundImage = value; }
        }

        public TBackgroundImageLayout BackgroundImageLayout
        {
            set { InnerControl.BackgroundImageLayout = ImageLayout.Stretch; }
        }

        /// <summary>
        /// Starts dragging the item; a view that accepts drops receives it as the drag's data.
        /// </summary>
        public void DoDragDrop(SEClipboardItem item)
        {
            InnerControl.DoDragDrop(item, DragDropEffects.Copy);
        }
    }
}
