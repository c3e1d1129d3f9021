// Stands in for Cocoa's WebKit as MonoMac binds it (MonoMac.WebKit), which cannot run here: the
// web view is a plain view that keeps and shows the address it is given, with no browser engine.
using System.Drawing;
using System.Windows.Forms;

namespace MonoMac.WebKit
{
    public class WebView : Label
    {
        public WebView()
        {
            TextAlign = ContentAlignment.MiddleCenter;
            BackColor = Color.White;
        }

        /// <summary>
        /// The address of the page, shown as the view's text.
        /// </summary>
        public string MainFrameUrl
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
