using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;

namespace SEForms.Forms
{
    /// <summary>
    /// The application: its main window and message loop, and what it opens with the system.
    /// </summary>
    public static class SEApplication
    {
        /// <summary>
        /// A font family and the styles it has, as FontStyle bits (1 bold, 2 italic, 4 underline,
        /// 8 strikeout).
        /// </summary>
        public class FontStruct
        {
            public string _font;
            public int _availableStyle;
        }

        private static SEForm _mainWindow;

        /// <summary>
        /// Opens the main window on the file (null for none) and runs until it closes.
        /// </summary>
        public static void DisplaySE(string file)
        {
            GalleNia.MainForm.CommandLineFilename = file;
            GalleNia.MainForm window = new GalleNia.MainForm(file);
            _mainWindow = window;
            Application.Run((Form)window.InnerControl);
        }

        /// <summary>
        /// Ends the application. The main window ends it when it closes, so a main window still
        /// open, whose close was refused (DisplayExitConfirmation), keeps it running.
        /// </summary>
        public static void Exit()
        {
            if (_mainWindow != null && _mainWindow.InnerControl.Visible)
                return;
            Application.Exit();
        }

        /// <summary>
        /// Handles the waiting events, painting included.
        /// </summary>
        public static void DoEvents()
        {
            Application.DoEvents();
        }

        /// <summary>
        /// Opens the help page shipped beside the program, Help/index.html.
        /// </summary>
        public static void OpenHelp()
        {
            Open(Path.Combine(Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Help"), "index.html"));
        }

        /// <summary>
        /// Shows the folder in the file manager.
        /// </summary>
        public static void OpenExplorer(string path)
        {
            Open(path);
        }

        public static int ScreenWidth
        {
            get { return Screen.PrimaryScreen.Bounds.Width; }
        }

        public static int ScreenHeight
        {
            get { return Screen.PrimaryScreen.Bounds.Height; }
        }

        /// <summary>
        /// The installed font families, each name once (Mono lists a family again for some of its
        /// font files; their styles are merged).
        /// </summary>
        public static List<FontStruct> AvailableFonts()
        {
            List<FontStruct> list = new List<FontStruct>();
            using (InstalledFontCollection fonts = new InstalledFontCollection())
            {
                foreach (FontFamily family in fonts.Families)
                {
                    FontStruct f = list.Find(x => x._font == family.Name);
                    if (f == null)
                    {
                        f = new FontStruct();
                        f._font = family.Name;
                        list.Add(f);
                    }
                    foreach (FontStyle style in new FontStyle[] { FontStyle.Bold, FontStyle.Italic, FontStyle.Underline, FontStyle.Strikeout })
                    {
                        if (family.IsStyleAvailable(style))
                            f._availableStyle |= (int)style;
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Opens a file, folder or address with the system's opener. A system without one only
        /// reports it on the error output.
        /// </summary>
        internal static void Open(string target)
        {
            try
            {
                // Mono's shell execute hands no file to the desktop's opener: xdg-open is run.
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    Process.Start("xdg-open", "\"" + target + "\"");
                else
                    Process.Start(target);
            }
            catch (Win32Exception e)
            {
                Console.Error.WriteLine("Cannot open " + target + ": " + e.Message);
            }
        }
    }
}
