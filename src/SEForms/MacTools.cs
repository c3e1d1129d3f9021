using System;
using System.Drawing;
using MonoMac.AppKit;

namespace SEForms
{
    /// <summary>
    /// Helpers between .NET and the Cocoa stand-in.
    /// </summary>
    public static class MacTools
    {
        /// <summary>
        /// The image for a toolbar item; null gives null.
        /// </summary>
        public static NSImage ConvertToNSImage(Image img)
        {
            return img == null ? null : new NSImage(img);
        }

        /// <summary>
        /// The Mac edition shows a wait window while a first start prepares the application; no
        /// start-up work needs one here.
        /// </summary>
        public static void DisplayInitWaitIfNeeded()
        {
        }

        public static void CloseInitWaitIfNeeded()
        {
        }
    }
}
