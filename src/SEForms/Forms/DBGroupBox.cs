/*
 * A GroupBox that turns on double buffering to reduce repaint flicker.
 */
using System.Windows.Forms;

namespace SEForms.Forms
{
    class DBGroupBox : GroupBox
    {
        public DBGroupBox()
        {
            DoubleBuffered = true;
        }
    }
}
