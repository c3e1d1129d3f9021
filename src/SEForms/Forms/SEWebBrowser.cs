/*
 * Wraps a WebKit WebView as an SEControl; the write-only HtmlFile property loads a page by setting
 * the view's main frame URL.
 */
using System;
using SEForms.Connection;
using System.Windows.Forms;
using MonoMac.WebKit;
using MonoMac.Foundation;

namespace SEForms.Forms
{
    public class SEWebBrowser : SEControl
    {
        public SEWebBrowser() : base()
        {
            _innerControl = new MonoMac.WebKit.WebView();
        }

        public String HtmlFile
        {
            set
            {
                (_innerControl as MonoMac.WebKit.WebView).MainFrameUrl = value;
            }
        }
    }
}
