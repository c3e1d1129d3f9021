using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace GalleNia.Tools
{
    /// <summary>
    /// Renders the text of a text object into a bitmap just large enough for it: one line per
    /// '\n', filled with a vertical gradient and optionally outlined, in the manner of
    /// SEFontBitmap.CreateFontImage.
    /// </summary>
    public static class SETextImage
    {
        /// <summary>
        /// Bits of a text object's style.
        /// </summary>
        public enum TextStyle
        {
            TS_BOLD = 1,
            TS_ITALIC = 2,
            TS_UNDERLINE = 4
        }

        /// <summary>
        /// _image is the rendered text; _heights holds each line's height in pixels, top to bottom,
        /// the first and last including the margin, so they add up to the image's height.
        /// </summary>
        public class SETextImageInfo
        {
            public Bitmap _image;
            public List<int> _heights = new List<int>();
        }

        /// <summary>
        /// size is in points (at 96 dpi). c1 to c2 is the fill's top-to-bottom gradient, oc1 to
        /// oc2 the outline's; outlineWidth 0 draws no outline. justify 0 centres the lines, 2
        /// right-aligns them, 3 puts a bullet before each, any other value aligns them left.
        /// opacity is a percentage. An unknown font falls back to the sans-serif family, and a style
        /// the font lacks to regular. Renders are shared through SETextResourceManager: the same
        /// arguments give the same SETextImageInfo until SETextResourceManager.Clean.
        /// </summary>
        public static SETextImageInfo CreateImage(string text, string font, Color c1, Color c2, int size, bool bold, bool italic, bool underline, int justify, int outlineWidth, Color oc1, Color oc2, int opacity, bool forPlayer)
        {
            string key = string.Join("|", text, font, c1.ToArgb(), c2.ToArgb(), size, bold, italic, underline, justify, outlineWidth, oc1.ToArgb(), oc2.ToArgb(), opacity, forPlayer);
            SETextImageInfo info = SETextResourceManager.Get(key);
            if (info == null)
            {
                info = Render(text, font, c1, c2, size, bold, italic, underline, justify, outlineWidth, oc1, oc2, opacity);
                SETextResourceManager.Add(key, info);
            }
            return info;
        }

        private static SETextImageInfo Render(string text, string font, Color c1, Color c2, int size, bool bold, bool italic, bool underline, int justify, int outlineWidth, Color oc1, Color oc2, int opacity)
        {
            FontFamily family;
            try
            {
                family = new FontFamily(font);
            }
            catch (ArgumentException)
            {
                family = FontFamily.GenericSansSerif;
            }
            FontStyle fs = FontStyle.Regular;
            if (bold)
                fs |= FontStyle.Bold;
            if (italic)
                fs |= FontStyle.Italic;
            if (!family.IsStyleAvailable(fs))
                fs = FontStyle.Regular;

            float em = size * 96f / 72f;
            int lineHeight = (int)Math.Ceiling(em * family.GetLineSpacing(fs) / family.GetEmHeight(fs));
            float ascent = em * family.GetCellAscent(fs) / family.GetEmHeight(fs);
            int pad = outlineWidth + 2;

            // One path per line at the origin; its right edge is the line's width.
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            GraphicsPath[] paths = new GraphicsPath[lines.Length];
            int[] widths = new int[lines.Length];
            int maxWidth = 0;
            for (int i = 0; i < lines.Length; i++)
            {
                string line = justify == 3 ? "\u2022 " + lines[i] : lines[i];
                paths[i] = new GraphicsPath();
                if (line.Trim().Length > 0)
                {
                    paths[i].AddString(line, family, (int)fs, em, new PointF(0, 0), StringFormat.GenericTypographic);
                    widths[i] = (int)Math.Ceiling(paths[i].GetBounds().Right);
                    if (underline)
                        paths[i].AddRectangle(new RectangleF(0, ascent + em / 10, widths[i], Math.Max(1, em / 14)));
                }
                maxWidth = Math.Max(maxWidth, widths[i]);
            }

            SETextImageInfo info = new SETextImageInfo();
            int w = Math.Max(1, maxWidth + 2 * pad);
            int h = Math.Max(1, lines.Length * lineHeight + 2 * pad);
            info._image = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            int alpha = Math.Max(0, Math.Min(255, (int)(opacity * 2.55f)));

            using (Graphics g = Graphics.FromImage(info._image))
            using (LinearGradientBrush fill = new LinearGradientBrush(new Rectangle(0, 0, w, h), Color.FromArgb(alpha, c1), Color.FromArgb(alpha, c2), LinearGradientMode.Vertical))
            using (LinearGradientBrush outlineBrush = new LinearGradientBrush(new Rectangle(0, 0, w, h), Color.FromArgb(alpha, oc1), Color.FromArgb(alpha, oc2), LinearGradientMode.Vertical))
            using (Pen outline = new Pen(outlineBrush, outlineWidth * 2))
            {
                g.SmoothingMode = SmoothingMode.AntiAlias;
                // The stroke straddles the glyph's edge; the fill drawn after covers its inner half.
                outline.LineJoin = LineJoin.Round;
                for (int i = 0; i < lines.Length; i++)
                {
                    int x = pad;
                    if (justify == 0)
                        x += (maxWidth - widths[i]) / 2;
                    else if (justify == 2)
                        x += maxWidth - widths[i];
                    using (Matrix m = new Matrix())
                    {
                        m.Translate(x, pad + i * lineHeight);
                        paths[i].Transform(m);
                    }
                    if (outlineWidth > 0)
                        g.DrawPath(outline, paths[i]);
                    g.FillPath(fill, paths[i]);
                    paths[i].Dispose();

                    int lh = lineHeight;
                    if (i == 0)
                        lh += pad;
                    if (i == lines.Length - 1)
                        lh += pad;
                    info._heights.Add(lh);
                }
            }
            return info;
        }
    }
}
