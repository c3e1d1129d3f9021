using System;
using System.Drawing;
using System.Windows.Forms;
using MonoMac.AppKit;

namespace SEForms.Forms
{
    /// <summary>
    /// A push button (an NSButton, which SEPushButton turns into a toggle). Clicked is raised by a
    /// click of the user.
    /// </summary>
    public class SEButton : SEControl
    {
        public SEButton()
        {
            NSButton button = new NSButton();
            button.Click += delegate(object s, EventArgs e) { RaiseClicked(e); };
            _innerControl = button;
        }

        private NSButton Button
        {
            get { return (NSButton)_innerControl; }
        }

        /// <summary>
        /// Shown left of the text.
        /// </summary>
        public Image Image
        {
            get { return Button.Image; }
            set
            {
                Button.Image = value;
                Button.TextImageRelation = TextImageRelation.ImageBeforeText;
            }
        }

        /// <summary>
        /// The image alone, in the middle of the button.
        /// </summary>
        public void SetImageCentered()
        {
            Button.ImageAlign = ContentAlignment.MiddleCenter;
            Button.TextImageRelation = TextImageRelation.Overlay;
        }

        /// <summary>
        /// A square button is drawn flat, with a thin border and no bevel.
        /// </summary>
        public bool SquareButton
        {
            set { Button.FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard; }
        }

        /// <summary>
        /// A skinned button is drawn flat over the colours of the panel behind it.
        /// </summary>
        public bool Skinned
        {
            set { Button.FlatStyle = value ? FlatStyle.Flat : FlatStyle.Standard; }
        }
    }
}
