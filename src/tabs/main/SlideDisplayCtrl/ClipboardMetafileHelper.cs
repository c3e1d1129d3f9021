using System;
using System.Runtime.InteropServices;
using System.Drawing.Imaging;


namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    /// <summary>
    /// Provides public methods to work with clipboard.
    /// </summary>
    public class ClipboardMetafileHelper
    {
        #region WinAPI
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool OpenClipboard(IntPtr hWndNewOwner);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool CloseClipboard();
        [DllImport("user32.dll")]
        static extern bool EmptyClipboard();
        [DllImport("user32.dll")]
        static extern IntPtr SetClipboardData(uint uFormat, IntPtr hMem);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern IntPtr GetClipboardData(uint format);
        [DllImport("user32.dll", ExactSpelling = true, CharSet = CharSet.Auto)]
        public static extern bool IsClipboardFormatAvailable(uint format);

        [DllImport("gdi32.dll")]
        static extern IntPtr CopyEnhMetaFile(IntPtr hemfSrc, IntPtr hNULL);
        [DllImport("gdi32.dll")]
        static extern bool DeleteEnhMetaFile(IntPtr hemf);
        #endregion

        #region Constants
        /// <summary>
        /// Standard Win32 clipboard format numbers; only CF_ENHMETAFILE is used by the methods
        /// here.
        /// </summary>
        public const uint CF_METAFILEPICT = 3;
        public const uint CF_ENHMETAFILE = 14;
        #endregion

        #region Public Methods
        /// <summary>
        /// Checks metafile in clipboard.
        /// </summary>
        /// <returns>Returns true, if there is enhanced metafile in clipboard.</returns>
        public static bool CheckMetaOnClipboard()
        {
            // This does not open the clipboard, so it works while another window holds it.
            return IsClipboardFormatAvailable(CF_ENHMETAFILE);
        }

        /// <summary>
        /// Saves enhanced metafile from clipboard as PNG file.
        /// </summary>
        /// <param name="wnd">Handle of opener window.</param>
        /// <param name="fn">Name of the file to save.</param>
        public static void CheckMetaOnClipboard(IntPtr wnd, string fn)
        {
            // The handle from GetClipboardData belongs to the clipboard and is valid only while
            // the clipboard stays open, so the PNG is written before CloseClipboard.
            OpenClipboard(wnd);
            if (IsClipboardFormatAvailable(CF_ENHMETAFILE))
            {
                IntPtr h = GetClipboardData(CF_ENHMETAFILE);
                // Passing false keeps the Metafile from deleting the handle on Dispose, because
                // the clipboard still owns it.
                Metafile mf = new Metafile(h, false);
                mf.Save(fn, ImageFormat.Png);
                mf.Dispose();
            }
            CloseClipboard();
        }

        /// <summary>
        /// Put enhanced metafile on clipboard.
        /// </summary>
        /// <param name="hWnd">A pointer to the window to associate with the open clipboard.</param>
        /// <param name="mf">Enhanced metafile to put.</param>
        public static bool PutEnhMetafileOnClipboard(IntPtr hWnd, Metafile mf)
        {
            bool bResult = false;
            IntPtr hEMF, hEMF2;
            hEMF = mf.GetHenhmetafile(); // invalidates mf
            if (!hEMF.Equals(new IntPtr(0)))
            {
                // Once SetClipboardData succeeds, the system owns the handle it was given. So a
                // copy goes to the clipboard and the handle taken from mf is deleted here.
                hEMF2 = CopyEnhMetaFile(hEMF, new IntPtr(0));
                if (!hEMF2.Equals(new IntPtr(0)))
                {
                    if (OpenClipboard(hWnd))
                    {
                        // Emptying the clipboard makes this window its owner, which
                        // SetClipboardData needs.
                        if (EmptyClipboard())
                        {
                            IntPtr hRes = SetClipboardData(CF_ENHMETAFILE, hEMF2);
                            // SetClipboardData returns the handle it stored, so equality means the
                            // metafile was placed.
                            bResult = hRes.Equals(hEMF2);
                            CloseClipboard();
                        }
                    }
                }
                DeleteEnhMetaFile(hEMF);
            }
            return bResult;
        }
        #endregion
    }
}
