using System;

namespace SEForms.Forms
{
    /// <summary>
    /// A framed group of controls with a caption (Text).
    /// </summary>
    public class SEGroupBox : SEControl
    {
        public SEGroupBox()
        {
            _innerControl = new DBGroupBox();
        }

        public void Add(SEControl c)
        {
            InnerControl.Controls.Add(c.InnerControl);
            // As on the Mac, a control added later is drawn over the earlier ones.
            c.InnerControl.BringToFront();
        }

        /// <summary>
        /// Places the button again after its size changed. On the Mac a position inside the box
        /// counts from its bottom and had to be worked out again; here it counts from the top, so
        /// the button stays where its Location puts it.
        /// </summary>
        public void UpdateLocation(SEButton button)
        {
        }
    }
}
