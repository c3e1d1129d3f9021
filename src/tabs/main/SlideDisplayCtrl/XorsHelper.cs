/*
 * Declares an internal helper class that holds only an empty parameterless constructor.
 */
using System.Drawing.Drawing2D;
using MonoMac.AppKit;
using MonoMac.Foundation;
using SEForms.Forms;
using GalleNia.Tools;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    internal class XorsHelper
    {
        public XorsHelper()
        {
        }
    }
}
