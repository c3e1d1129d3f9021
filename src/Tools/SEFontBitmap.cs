/*
 * Renders text into a glyph sheet plus a laid-out text image. CreateFontImage collects the
 * distinct characters and measures each one, getting its ink overhang from ComputeTotalCharSize.
 * It gives every character of the text, newlines included, a justified destination offset, and
 * draws each distinct glyph once into a single row of the sheet with a gradient fill and an
 * optional outline. AdjustOverrideToPosSize then widens the sheet rectangles, and CreateTextImage
 * composes the final image. All results travel in one SEFontBitmapInfo, whose _offsets stay
 * index-aligned with its laid-out text; WriteDatFile serializes them. Countdown mode builds the
 * sheet for digits, space and ':' and lays out five fixed slots.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.IO;

namespace GalleNia.Tools
{
    class SEFontBitmap
    {
        public SEFontBitmap()
        {
        }

        /// <summary>
        /// Renders a fixed multi-line sample with dot markers, a gradient fill and a 2-pixel
        /// outline, and saves the glyph sheet and the composed image to fixed files.
        /// </summary>
        public static void Test()
        {
            SEFontBitmapInfo ii = CreateFontImage(
                "j'aime les fraises,\nEt le mandarinier est en fleur,\ntsoin, tsoin."
                ,"Jellyka Delicious Cake"
				, Color.Black, Color.Red, 70, true, true, 2, Color.Yellow, Color.Black, 100, 3, 2.0f, 14.0f, true, false
                , false
                , false);
            ii._image.Save("C:\\Users\\Utilisateur\\Desktop\\test\\test.png");
            ii._font.Save("C:\\Users\\Utilisateur\\Desktop\\test\\test2.png");
        }

        /// <summary>
        /// Copies each laid-out character from the sheet into a bitmap of _bitmapSize. The i-th
        /// offset pairs with the i-th character of _text. Newline slots are skipped but still
        /// advance i. The source rectangle is that character's sheet position and size.
        /// </summary>
        private static 
            Bitmap CreateTextImage(SEFontBitmapInfo info)
        {
            Bitmap b = new Bitmap(info._bitmapSize.Width, info._bitmapSize.Height);
            Graphics gr = Graphics.FromImage(b);
            int i = 0;
            foreach (Point p in info._offsets)
            {
                char c = info._text[i];
                if(c == '\n')
                {
                    i++;
                    continue;
                }

                Point src = (info._positions[c]);
                Size sz = (info._sizes[c]);
                gr.DrawImage(info._font, p.X, p.Y, new Rectangle(src.X, src.Y, sz.Width, sz.Height), GraphicsUnit.Pixel);
                i++;
            }

            gr.Dispose();

            return b;
        }

        /// <summary>
        /// Formats a number of seconds as minutes and seconds. With leadingzero, 65 gives "01:05"
        /// and 9 gives "00:09". Without it, 65 gives "1:05" and 9 gives "9"; these are left-padded
        /// with spaces to five characters. int.Parse throws on text that is not an integer.
        /// </summary>
        private static string ConvertCountdownText(String s, bool leadingzero)
        {
            int countdownValue = int.Parse(s);

            string s2;
            if (leadingzero)
            {
                s2 = string.Format("{0:00}", countdownValue / 60);
                s2 += (":");
                s2 = s2 + string.Format("{0:00}", (countdownValue % 60));
            }
            else
            {
                s2 = string.Empty;
                if (countdownValue >= 60)
                {
                    s2 = string.Format("{0:0}", countdownValue / 60);
                    s2 += (":");
                    s2 = s2 + string.Format("{0:00}", (countdownValue % 60));
                }
                else
                {
                    s2 += string.Format("{0:0}", (countdownValue % 60));
                }

                int sz = 5 - s2.Length;
                for (int i = 0; i < sz; ++i)
                    s2 = (" " + s2);
            }
            return s2;
        }

        public static SEFontBitmapInfo CreateFontImage(
            string txt_ori,
            String font,
            Color c1,
            Color c2,
            int size,
            bool bold,
            bool italic,
            int outlineWidth,
            Color oc1,
            Color oc2,
            int opacity,
            int justify,
            float scaleColor,
            float scaleOutline,
            bool flipColor,
            bool flipColorOutline,
            bool isCountdown,
            bool leadingZero)
        {
            SEFontBitmapInfo info = new SEFontBitmapInfo();
            // if text is right to left
            // invert all characters
            bool isRTL = GeneralTool.IsTextRightToLeft(txt_ori);
            if (isRTL)
                txt_ori = GeneralTool.InvertCharByLine(txt_ori);

            // Scales the requested size up before the font is created; for example, 70 becomes
            // 131.
            size = (int)(size / 0.53333334f);
 

            info._justify = justify;
            // Justify 3 puts the '§' marker at the start of every line, or at the end of every
            // line for right-to-left text. '§' is later drawn as a dot, not as a glyph.
            if (justify == 3)
            {
                if(isRTL)
                    txt_ori = txt_ori.Replace("\n", "§\n")+"§";
                else
                    txt_ori = "§"+txt_ori.Replace("\n", "\n§");
            }
            info._text = txt_ori;
            // The dot is a quarter of the scaled size, e.g. 32 pixels for size 131.
            int dotSize = size / 4;
            String letters = String.Empty;
            String letters2 = String.Empty;
            String letters3 = String.Empty;

            // Countdown mode builds the sheet for a space, the ten digits and ':' and lays out the
            // fixed text "00:00". letters2 holds the formatted time that is drawn into those five
            // slots; letters3 holds the original seconds string, which ends up in _text.
            if (isCountdown)
            {
                letters = " 0123456789:";
                letters2 = ConvertCountdownText(txt_ori, leadingZero);
                letters3 = txt_ori;
                txt_ori = "00:00";
                info._text = txt_ori;
            }
            else
            {
                // Collects each distinct character once, in order of first appearance, skipping
                // newlines; this order fixes each glyph's place in the sheet row.
                for (int i = 0; i < txt_ori.Length; ++i)
                {
                    char c = txt_ori[i];
                    if (c == '\n')
                        continue;
                    bool found = false;
                    for (int j = 0; j < letters.Length; ++j)
                    {
                        if (c == letters[j])
                        {
                            found = true;
                            break;
                        }
                    }
                    if (!found)
                        letters += c;
                }
            }

            info._letterUsed = letters;

            // Opacity on a 0-100 scale becomes the alpha of all four colours, e.g. 50 gives 127.
            c1 = System.Drawing.Color.FromArgb((int)(opacity * 2.55f), c1);
            c2 = System.Drawing.Color.FromArgb((int)(opacity * 2.55f), c2);
            oc1 = System.Drawing.Color.FromArgb((int)(opacity * 2.55f), oc1);
            oc2 = System.Drawing.Color.FromArgb((int)(opacity * 2.55f), oc2);

            FontStyle fs = FontStyle.Regular;
            if (bold)
                fs |= FontStyle.Bold;
            if (italic)
                fs |= FontStyle.Italic;

            Font f = null;
            {
                // If the family cannot be created with bold or italic, it is created again in the
                // regular style.
                try
                {
                    f = new System.Drawing.Font(font, size, fs, GraphicsUnit.Pixel);
                }
                catch (Exception ex)
                {
                    f = new System.Drawing.Font(font, size, FontStyle.Regular, GraphicsUnit.Pixel);
                }
            }

            Bitmap b = new Bitmap(1, 1);
            Graphics gr = Graphics.FromImage(b);

            float maxHeightCharacter = 0;
            float maxHeightCharacterMeas = 0;
            int h = 0;

            // process special char used for images
            SizeF szF = gr.MeasureString("A", f);
            // This unpadded height of "A" becomes the cell height of '§' markers.
            h = (int)szF.Height;
            foreach (char c in letters)
            {
                if (c == '§')
                {
                    // A marker cell is twice the padded dot width, and its overhangs are zero.
                    info._sizes.Add(c, new Size(2 * (dotSize+2*outlineWidth), h));
                    maxHeightCharacterMeas += 2 * (dotSize + 2 * outlineWidth);
                    SEFontBitmapOverheadStruct os = new SEFontBitmapOverheadStruct();
                    os._w1 = 0;
                    os._w2 = 0;
                    info._overrides.Add(c, os);
                    continue;
                }

                SizeF s = gr.MeasureString(c.ToString(), f);

                // Outline padding adds outlineWidth on each side, so a glyph measured 20 wide gets
                // a 24-wide cell at outline 2.
                s.Width += 2 * outlineWidth;
                s.Height += 2 * outlineWidth;
                if (h == 0)
                    h = (int)s.Height;

                info._sizes.Add(c, s.ToSize());

                if (maxHeightCharacter < s.Height)
                    maxHeightCharacter = s.Height;
                // Sums each cell width plus both overhangs, the same amount the drawing loop
                // advances per glyph, so the whole row fits in the sheet.
                maxHeightCharacterMeas += s.Width;

                // compute first char width and last char width to override default behavior
                SEFontBitmapOverheadStruct overhead = ComputeTotalCharSize(c, f, s.ToSize(), outlineWidth);
                info._overrides.Add(c, overhead);
                maxHeightCharacterMeas += overhead._w1 + overhead._w2;
            }

            // Both extents stay at least 1, so empty text still gives a non-zero sheet size.
            if (maxHeightCharacterMeas == 0)
                maxHeightCharacterMeas = 1;
            if (maxHeightCharacter == 0)
                maxHeightCharacter = 1;

            // The unrounded height is used as the line height and the gradient height; only the
            // sheet dimensions go through GetPowerOf2Value.
            int totalSizeW = (int)maxHeightCharacterMeas;
            int totalSizeH = (int)maxHeightCharacter;

            maxHeightCharacterMeas = GeneralTool.GetPowerOf2Value((int)maxHeightCharacterMeas);
            maxHeightCharacter = GeneralTool.GetPowerOf2Value((int)maxHeightCharacter);

            // process position
            String currentLine = String.Empty;
            int offsetY = 0;
            int offsetX = 0;
            // A character's x is the width of its line up to and including that character, minus
            // the character's unpadded width. If "ab" measures 40 and "b" is 18 wide without
            // padding, b starts at x 22.
            for (int i = 0; i < txt_ori.Length; ++i)
            {
                char c = txt_ori[i];
                if (c == '\n')
                {
                    // A newline repeats the previous offset, or (0,0) at the start, only to keep
                    // _offsets aligned with the text. It records the finished line's width and
                    // moves down by one line height.
                    if (info._offsets.Count == 0)
                        info._offsets.Add(new Point(0, 0));
                    else
                        info._offsets.Add(info._offsets[info._offsets.Count - 1]);
                    info._lineWidths.Add(offsetX);
                    currentLine = String.Empty;
                    offsetY += totalSizeH;
                    continue;
                }
                currentLine += c;

                SizeF s = gr.MeasureString(currentLine, f);
                int sz = (int)(s.Width);

                Size s2 = info._sizes[c];
                Point p = new Point(sz - (s2.Width - 2 * outlineWidth), offsetY);
                info._offsets.Add(p);
                offsetX = (int)s.Width;
            }
            info._lineWidths.Add(offsetX);

            // apply justification
            int maxLineW = 0;
            foreach (int i in info._lineWidths)
            {
                if (i > maxLineW)
                    maxLineW = i;
            }

            // Centring shifts every slot of a line by half its gap to the widest line, e.g. 40 for
            // a 120-wide line when the widest is 200. A newline slot belongs to the line it ends,
            // because lineIndex advances after it. Other justify values keep the measured
            // positions.
            if (justify == 0)
            {
                int lineIndex = 0;
                for (int i = 0; i < info._offsets.Count; ++i)
                {
                    int lineOffsetW = (maxLineW - info._lineWidths[lineIndex]) / 2;

                    info._offsets[i] = new Point(
                        info._offsets[i].X + lineOffsetW,
                        info._offsets[i].Y);

                    if (info._text[i] == '\n')
                        lineIndex ++;
                }
            }
            else if(justify == 2 || (justify == 3 && isRTL))
            {
                int lineIndex = 0;
                for (int i = 0; i < info._offsets.Count; ++i)
                {
                    int lineOffsetW = (maxLineW - info._lineWidths[lineIndex]);

                    info._offsets[i] = new Point(
                        info._offsets[i].X + lineOffsetW,
                        info._offsets[i].Y);

                    if (info._text[i] == '\n')
                        lineIndex++;
                }
            }

            // after computing offsets of characters
            // get the higher negative offset for each characters
            int minNegativeOffsetW = 0;
            // Finds the most negative x - w1, the furthest any left overhang reaches past x 0.
            for (int i = 0; i < info._text.Length; ++i)
            {
                char c = info._text[i];
                if (c == '\n')
                    continue;
                int w = info._offsets[i].X - info._overrides[c]._w1;
                if (w < minNegativeOffsetW)
                    minNegativeOffsetW = w;
            }
            // if any character overhead was negative, then
            // translate all characters by this larger value
            if (minNegativeOffsetW < 0)
            {
                // Each slot moves left by its own w1, to match its sheet cell as widened by
                // AdjustOverrideToPosSize, and right by the worst overhang, so every result is 0
                // or more. Example: slots at 0 and 50, each with w1 6, give a minimum of -6 and
                // stay at 0 and 50. If nothing is negative, no slot moves.
                for (int i = 0; i < info._offsets.Count; ++i)
                {
                    char c = info._text[i];
                    if (c == '\n')
                        continue;
                    info._offsets[i] = new Point(
                info._offsets[i].X - minNegativeOffsetW
                            - info._overrides[c]._w1,
                info._offsets[i].Y);
                }
            }

            // The sheet is a new bitmap of the adjusted sheet dimensions; the 1x1 bitmap was only
            // used for measuring.
            b = new Bitmap(b, new Size((int)maxHeightCharacterMeas, (int)maxHeightCharacter));
            gr = Graphics.FromImage(b);
            gr.SmoothingMode = SmoothingMode.AntiAlias;
            gr.TextRenderingHint = TextRenderingHint.AntiAlias;
            gr.PixelOffsetMode = PixelOffsetMode.HighQuality;

            // draw
            int offsetH = 0;
            int offsetW = 0;
            // AddString takes an em size in pixels, so the font's point size is converted with the
            // vertical DPI at 72 points per inch.
            float emSizeToDrawString =
                (gr.DpiY * f.SizeInPoints / 72);

            // how to draw character...
            // new gdi+ way
            GraphicsPath charPath = null;

            // font height
            int fh = totalSizeH;
            if (fh > 1)
            {
                // The fill gradient runs downward over (fh - 2 * outline) / scaleColor and repeats
                // after that. With fh 100, outline 2 and scaleColor 2, it spans y 2 to 48, so the
                // colours cycle about twice per line.
                LinearGradientBrush b2 = new LinearGradientBrush(
        new Point(0, outlineWidth),
        new Point(0, (int)((fh - 2 * outlineWidth) / scaleColor)), c1, c2);

                LinearGradientBrush btmpOutline = new LinearGradientBrush(
new Point(0,0),
new Point(0, (int)((fh) / scaleOutline)), oc1, oc2);

                if (flipColor)
                    b2.WrapMode = WrapMode.TileFlipX;
                else
                    b2.WrapMode = WrapMode.Tile;
                if (flipColorOutline)
                    btmpOutline.WrapMode = WrapMode.TileFlipX;
                else
                    btmpOutline.WrapMode = WrapMode.Tile;
                // The pen, twice the outline width, is centred on the glyph outline. Stroking
                // before FillPath lets the fill cover the inner half, leaving an outline of
                // outlineWidth outside the glyph.
                Pen p = new Pen(btmpOutline, outlineWidth * 2);
                p.LineJoin = LineJoin.Round;

                foreach (char c in letters)
                {
                    charPath = new GraphicsPath();
                    // p4 is the cell origin after the left overhang; p5 moves in by the outline so
                    // the stroke stays inside the cell.
                    Point p4 = new Point(offsetW + info._overrides[c]._w1, offsetH);
                    Point p5 = new Point(offsetW + info._overrides[c]._w1 + outlineWidth, offsetH + outlineWidth);

                    if (c != '§')
                    {
                        charPath.AddString(c.ToString(), f.FontFamily, (int)f.Style,
                        emSizeToDrawString,
                        p5,
                        System.Drawing.StringFormat.GenericDefault);

                        if (outlineWidth == 0)
                        {
                            gr.DrawString(c.ToString(),
                    f,
                    b2,
                    p4);
                        }
                        else
                        {
                            gr.DrawPath(p, charPath);
                            gr.FillPath(b2, charPath);
                        }
                    }
                    else
                    {
                        charPath.AddEllipse(p4.X + outlineWidth,
                            p4.Y + (fh - dotSize) / 2, dotSize - 1, dotSize - 1);

                        if (outlineWidth == 0)
                        {
                            gr.FillEllipse(b2, p4.X,
                                p4.Y + (fh - dotSize) / 2,
                                dotSize - 1, dotSize - 1);
                        }
                        else
                        {
                            gr.DrawPath(p, charPath);
                            gr.FillPath(b2, charPath);
                        }
                    }

                    charPath.Dispose();
                    info._positions[c] = p4;

                    offsetW += info._sizes[c].Width + info._overrides[c]._w1 +
                        info._overrides[c]._w2;
                }
                b2.Dispose();
                btmpOutline.Dispose();

                p.Dispose();
            }

            gr.Flush();

            info._font = b;

            // adjust overrides to position and size
            AdjustOverrideToPosSize(info);

            // compute maximum size of string
            int lw = 0;
            int lh = 0;
            // The composed image just covers the right and bottom edges of every placed cell, and
            // is at least 1 by 1.
            for (int i = 0; i < info._offsets.Count; ++i)
            {
                char c = info._text[i];
                if (c == '\n')
                    continue;
                int w = info._offsets[i].X + info._sizes[c].Width;
                int h2 = info._offsets[i].Y + info._sizes[c].Height;
                if (w > lw)
                    lw = w;
                if (h2 > lh)
                    lh = h2;

            }
            if (lw == 0)
                lw = 1;
            if (lh == 0)
                lh = 1;
            info._bitmapSize = new Size(lw, lh);

            // The five "00:00" slots are drawn with the formatted time, e.g. " 1:05"; afterwards
            // _text holds the original seconds string.
            if (isCountdown)
                info._text = letters2;
            info._image = CreateTextImage(info);
            if(isCountdown)
            {
                info._countDown = true;
                info._text = letters3;
            }
            else
            {
                info._countDown = false;
            }
            
            return info;
        }

        /// <summary>
        /// Widens each drawn sheet cell to include the overhangs: x moves left by w1 and width
        /// grows by w1 + w2. Example: x 106 and width 30, with w1 6 and w2 8, become x 100 and
        /// width 44.
        /// </summary>
        private static void AdjustOverrideToPosSize(SEFontBitmapInfo ii)
        {
            foreach (char c in ii._letterUsed)
            {
                if (ii._positions.ContainsKey(c) && ii._sizes.ContainsKey(c))
                {
                    Point p = (ii._positions[c]);
                    Size size = (ii._sizes[c]);
                    SEFontBitmapOverheadStruct os = ii._overrides[c];

                    p.X = p.X - os._w1;
                    size.Width = size.Width + os._w1 + os._w2;
                    ii._positions[c] = p;
                    ii._sizes[c] = size;
                }
            }
        }
        // compute w1 w2 of character
        // w1 can be negative
        unsafe private static SEFontBitmapOverheadStruct ComputeTotalCharSize(char c, Font f, Size s2, int outline_width)
        {
            // -1 stays if no ink is found on that side, which becomes 4 after the final padding.
            SEFontBitmapOverheadStruct s = new SEFontBitmapOverheadStruct();
            s._w1 = -1;
            s._w2 = -1;

            Size s1;
            s1 = new Size();
            s1.Width = s2.Width - 2 * outline_width;
            s1.Height = s2.Height - 2*outline_width;

            // Draws the character at x 1000 on a canvas with a 1000-pixel margin on each side of
            // its unpadded measured width, so ink outside the measured box can be found.
            int deca = 1000;
            
            Bitmap bm = new Bitmap(s1.Width + 2 * deca, s1.Height);
            Graphics gr = Graphics.FromImage(bm);

            // drawing char
            if (outline_width == 0)
            {
                gr.DrawString(
        c.ToString(),
        f,
        Brushes.Black,
        (new Point(deca, 0)));

            }
            else
            {
                // draw outlines
                SolidBrush shadowBrush =
                    new SolidBrush(Color.Black);

                // default to outset
                Pen p1 = new Pen(shadowBrush, outline_width * 2);
                p1.LineJoin = LineJoin.Round; // outset

                GraphicsPath charPath = new GraphicsPath();

                float emSizeToDrawString =
                    (gr.DpiY * f.SizeInPoints / 72);

                Point p4 = new Point(deca + outline_width, outline_width);

                charPath.AddString(c.ToString(), f.FontFamily, (int)f.Style,
                emSizeToDrawString,
                p4,
                System.Drawing.StringFormat.GenericDefault);

                gr.DrawPath(p1, charPath);
                charPath.Dispose();

                p1.Dispose();
                shadowBrush.Dispose();
            }


            gr.Dispose();
            // Reads 32-bit ARGB pixels as uint. At four bytes per pixel a row holds exactly
            // bm.Width values, so pixel (i, j) is at i + j * w. Any non-zero value counts as ink.
            BitmapData destData =
                bm.LockBits(new Rectangle(0, 0, bm.Width, bm.Height),
                ImageLockMode.ReadOnly,
                PixelFormat.Format32bppArgb);

            // compute w1
            int h = ((int)bm.Height);
            int w = ((int)bm.Width);
            uint* ptr_w2 = (uint*)destData.Scan0;

            int loop_from_w = 0;
            // Coarse scan: steps left from the origin column in 100-pixel strides until a column
            // has no ink. If every sampled column has ink, loop_from_w stays 0.
            for (int i = deca; i > 0; i -= 100)
            {
                bool hasData = false;
                for (int j = 0; j < h; j++)
                {
                    uint v = *(ptr_w2 + i + j * w);
                    if (v != 0)
                    {
                        hasData = true;
                        break;
                    }
                }
                if (!hasData)
                {
                    loop_from_w = i;
                    break;
                }
            }
            // compute w2
            int loop_to_w2 = deca+s1.Width-1;
            for (int i = deca + s1.Width; i < 2 * deca + s1.Width - 1; i += 100)
            {
                bool hasData = false;
                for (int j = 0; j < h; j++)
                {
                    uint v= *(ptr_w2 + i + j * w);
                    if (v != 0)
                    {
                        hasData = true;
                        break;
                    }
                }
                if (!hasData)
                {
                    loop_to_w2 = i;
                    break;
                }
            }

            // Fine scan rightwards from the blank column. The first inked column i left of the
            // origin gives w1 = 1000 - i, e.g. ink starting at 994 gives 6.
            for (int i = loop_from_w ; i < deca; i++)
            {
                bool found = false;
                for (int j = 0; j < h; j++)
                {
                    uint v = *(ptr_w2 + i + j * w);
                    if (v != 0)
                    {
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    s._w1 = (deca-i);
                    break;
                }
            }

            // Fine scan leftwards: the last inked column past the measured box gives w2 as its
            // distance from the box edge.
            for (int i = loop_to_w2 ; i > deca+s1.Width; i--)
            {
                bool found = false;
                for (int j = 0; j < h; j++)
                {
                    uint v = *(ptr_w2 + i + j * w);
                    if (v != 0)
                    {
                        s._w2 = i - (deca+s1.Width);
                        found = true;
                        break;
                    }
                }
                if (found)
                {
                    break;
                }
            }

            bm.UnlockBits(destData);

            bm.Dispose();

            // Both overhangs get 5 extra pixels, e.g. a raw w1 of 6 becomes 11.
            s._w1 += 5;
            s._w2 += 5;
            return s;
        }

        /// <summary>
        /// Result of CreateFontImage. _font is the glyph sheet and _image the composed text. _sizes
        /// and _positions hold each glyph's sheet rectangle and _overrides its overhangs. _offsets
        /// holds one destination per laid-out character, newlines included, and _lineWidths one
        /// width per line.
        /// </summary>
        public class SEFontBitmapInfo
        {
            public Bitmap _font;
            public Bitmap _image;
            public Dictionary<char, Size> _sizes = new Dictionary<char, Size>();
            public Dictionary<char, Point> _positions = new Dictionary<char, Point>();
            public Dictionary<char, SEFontBitmapOverheadStruct> _overrides = new Dictionary<char, SEFontBitmapOverheadStruct>();
            public String _text;
            public List<Point> _offsets = new List<Point>();
            public List<int> _lineWidths = new List<int>();
            public int _justify;
            public String _letterUsed;
            public Size _bitmapSize;
            public bool _countDown;

            public SEFontBitmapInfo()
            {
            }

            /// <summary>
            /// Writes 32-bit integers: the composed size, the sheet size, the glyph count followed
            /// by each glyph's x, y, width and height, then the slot count followed by each slot's
            /// glyph index, x and y.
            /// </summary>
            public void WriteDatFile(String filename)
            {
                FileStream f = File.Create(filename);
                BinaryWriter bw = new BinaryWriter(f);
                bw.Write(_bitmapSize.Width);
                bw.Write(_bitmapSize.Height);
                bw.Write(_font.Width);
                bw.Write(_font.Height);
                bw.Write(_positions.Count);

                // Pairs the i-th position with the i-th size by the enumeration order of the two
                // dictionaries.
                for (int i = 0; i < _positions.Count; i++)
                {
                    Point p = _positions.Values.ElementAt(i);
                    Size sz = _sizes.Values.ElementAt(i);
                    bw.Write(p.X);
                    bw.Write(p.Y);
                    bw.Write(sz.Width);
                    bw.Write(sz.Height);

                }
                bw.Write(_offsets.Count);
                int charoffsets = 0;
                String txtToWrite = _text;
                if (_countDown)
                {
                    txtToWrite = "00:00";
                }

                // A slot's glyph index is its character's place among the _positions keys; a
                // newline has no key and gets the key count. Countdown slots are matched against
                // "00:00".
                foreach (Point p in _offsets)
                {
                    char c = txtToWrite[charoffsets];
                    int ichar = 0;
                    int found = 0;
                    foreach (char c1 in _positions.Keys)
                    {
                        if (c1 == c)
                        {
                            found = ichar;
                            break;
                        }
                        ichar++;
                    }
                    bw.Write(ichar);
                    bw.Write(p.X);
                    bw.Write(p.Y);
                    charoffsets++;
                }
                bw.Close();
                bw.Dispose();
                f.Close();
                f.Dispose();
            }
        }

        public class SEFontBitmapOverheadStruct
        {
            public int _w1;
            public int _w2;
        }
    }
}
