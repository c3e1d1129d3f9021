using System;
using System.Drawing;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// Shows an image, centred at its own size or stretched over the box. Clicked is raised by a
    /// click.
    /// </summary>
    public class SEPictureBox : SEControl
    {
        public SEPictureBox()
        {
            PictureBox box = new PictureBox();
            box.SizeMode = PictureBoxSizeMode.CenterImage;
            box.Click += delegate(object s, EventArgs e) { RaiseClicked(e); };
            _innerControl = box;
        }

        private PictureBox Box
        {
            get { return (PictureBox)_innerControl; }
        }

        /// <summary>
        /// The box does not dispose the image it replaces.
        /// </summary>
        public Image Image
        {
            get { return Box.Image; }
            set { Box.Image = value; }
        }

        public bool Stretched
        {
            set { Box.SizeMode = value ? PictureBoxSizeMode.StretchImage : PictureBoxSizeMode.CenterImage; }
        }

        public bool Border
        {
            set { Box.BorderStyle = value ? BorderStyle.FixedSingle : BorderStyle.None; }
        }
    }
}
