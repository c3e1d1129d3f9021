using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using GalleNia.Properties;
using GalleNia.Tools;

namespace GalleNia
{
    /// <summary>
    /// The look chosen in the Options ("Skin" setting): the colours and backdrops of the main
    /// panels, and the toolbar's icons.
    /// </summary>
    public static class SESkin
    {
        /// <summary>
        /// The "Skin" setting counts from 1 in this order: 1 black, 2 blue, 3 white, 4 Mac.
        /// </summary>
        public enum Style { BLACK, BLUE, WHITE, MAC }

        // Indexed by Style.
        private static readonly Color[] BG_COLORS = { Color.FromArgb(40, 40, 40), Color.FromArgb(33, 45, 66), Color.FromArgb(240, 240, 240), Color.FromArgb(214, 214, 214) };
        private static readonly Color[] MAIN_BG_COLORS = { Color.FromArgb(30, 30, 30), Color.FromArgb(24, 34, 52), Color.FromArgb(250, 250, 250), Color.FromArgb(232, 232, 232) };
        private static readonly Color[] PROPERTIES_BG_COLORS = { Color.FromArgb(50, 50, 50), Color.FromArgb(42, 57, 82), Color.FromArgb(235, 235, 235), Color.FromArgb(226, 226, 226) };

        private static Style _style = Style.MAC;
        private static Image _propertiesBGImage;
        private static Image _backgroundBGImage;

        /// <summary>
        /// Reads the "Skin" setting (4, Mac, by default and for any value out of 1..4) and makes
        /// the panel backdrops. Called once at start; a change is seen at the next start.
        /// </summary>
        public static void Init()
        {
            int skin = Registry.GetInt("Skin", 4);
            _style = (skin >= 1 && skin <= 4) ? (Style)(skin - 1) : Style.MAC;
            _propertiesBGImage = CreateBackdrop(PropertiesBGColor);
            _backgroundBGImage = CreateBackdrop(MainBGColor);
        }

        public static Style Skin
        {
            get { return _style; }
        }

        public static Style GetStyle()
        {
            return _style;
        }

        /// <summary>
        /// Around the slide on the canvas.
        /// </summary>
        public static Color BGColor
        {
            get { return BG_COLORS[(int)_style]; }
        }

        public static Color MainBGColor
        {
            get { return MAIN_BG_COLORS[(int)_style]; }
        }

        public static Color PropertiesBGColor
        {
            get { return PROPERTIES_BG_COLORS[(int)_style]; }
        }

        /// <summary>
        /// Backdrop of the properties panel; null before Init.
        /// </summary>
        public static Image PropertiesBGImage
        {
            get { return _propertiesBGImage; }
        }

        /// <summary>
        /// Backdrop of the background, border and audio tabs; null before Init.
        /// </summary>
        public static Image BackgroundBGImage
        {
            get { return _backgroundBGImage; }
        }

        /// <summary>
        /// Icon of a toolbar button, by the ids of MainForm's toolbar; null for another id.
        /// </summary>
        public static Image GetToolbarIcon(string toolbarId)
        {
            switch (toolbarId)
            {
                case "NEW": return Resources.modern_new;
                case "OPEN": return Resources.modern_open;
                case "SAVE": return Resources.modern_save;
                case "ADD": return Resources.modern_add;
                case "REMOVE": return Resources.modern_remove;
                case "UP": return Resources.modern_up;
                case "DOWN": return Resources.modern_down;
                case "PLAYONE": return Resources.modern_playone;
                case "PLAY": return Resources.modern_play;
                case "HELP": return Resources.modern_help;
                case "BUY": return Resources.modern_buy;
                case "ADD_TEXT": return Resources.modern_command_icon_font2d_off;
                case "ADD_IMAGE": return Resources.modern_command_icon_image_off;
                case "ADD_BUTTON": return Resources.modern_command_icon_button_off;
            }
            return null;
        }

        /// <summary>
        /// A tile fading from a lighter shade of the colour at the top to the colour at the bottom.
        /// </summary>
        private static Image CreateBackdrop(Color c)
        {
            Bitmap b = new Bitmap(16, 1024);
            Color top = Color.FromArgb(Math.Min(255, c.R + 20), Math.Min(255, c.G + 20), Math.Min(255, c.B + 20));
            using (Graphics g = Graphics.FromImage(b))
            using (LinearGradientBrush br = new LinearGradientBrush(new Rectangle(0, 0, 16, 1024), top, c, LinearGradientMode.Vertical))
            {
                g.FillRectangle(br, 0, 0, 16, 1024);
            }
            return b;
        }
    }
}
