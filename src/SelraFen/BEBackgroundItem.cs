/*
 * Holds one slide background (base color, optional gradient, optional image, particle settings,
 * opacity) and renders it to preview bitmaps. GetAvailableBackgrounds reads each *.bg file in the
 * background folder line by line into items sorted by id. GetParameterString and
 * SetParameterString write and read the same fields as one parameter string in a fixed order, and
 * IsTheSame compares those strings. Every GetThumbnail overload ends in the static eleven-argument
 * one, which paints fill, image and opacity over a tiled transparency pattern. Static dictionaries
 * cache loaded images and finished thumbnails only while _preloadImages is true.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using GalleNia.DataHandling;
using System.Drawing.Imaging;

namespace GalleNia.SelraFen
{
    class BEBackgroundItem
    {
        /// <summary>
        /// Sort key for the background list, read from the first line of a .bg file; it is not part
        /// of the parameter string.
        /// </summary>
        public int _id;
        public Color _baseColor;
        public Color _gradientColor;
        public bool _hasImage;
        public String _filename;
        /// <summary>
        /// 1 selects a gradient fill and 0 a solid fill; any other value leaves the thumbnail
        /// unfilled under the image.
        /// </summary>
        public int _isGradient;
        /// <summary>
        /// Read only when _isGradient is 1: 0 vertical, 1 horizontal, 2 mirrored top/bottom, 3
        /// mirrored left/right.
        /// </summary>
        public int _gradientMode;
        /// <summary>
        /// Values 0 to 9 choose how GetThumbnail stretches or places the image; other values draw
        /// no image.
        /// </summary>
        public int _imageMode;
        /// <summary>
        /// The particle fields are loaded and serialized, but GetThumbnail does not draw them.
        /// </summary>
        public int _particleMode;
        public int _particleImage;
        public Color _particleColor;
        public int _particleSize;
        /// <summary>
        /// Set from the second line of a .bg file ("1" means true); it is not serialized.
        /// </summary>
        public bool _editable;
        /// <summary>
        /// Percent: GetThumbnail turns it into a 0 to 1 alpha by dividing by 100.
        /// </summary>
        public int _opacity;

        public BEBackgroundItem()
        {
        }

        /// <summary>
        /// Order matters: SetParameterString reads values back in exactly this sequence. Only the
        /// R, G and B channels of each color are written, so alpha is not kept.
        /// </summary>
        public String GetParameterString()
        {
            ParameterParser pp = new ParameterParser(string.Empty);
            pp.SetInt(_baseColor.R);
            pp.SetInt(_baseColor.G);
            pp.SetInt(_baseColor.B);
            pp.SetBool(_hasImage);
            pp.SetString(_filename);
            pp.SetInt(_isGradient);
            pp.SetInt(_gradientColor.R);
            pp.SetInt(_gradientColor.G);
            pp.SetInt(_gradientColor.B);
            pp.SetInt(_gradientMode);
            pp.SetInt(_imageMode);
            pp.SetInt(_particleMode);
            pp.SetInt(_particleColor.R);
            pp.SetInt(_particleColor.G);
            pp.SetInt(_particleColor.B);
            pp.SetInt(_particleSize);
            pp.SetInt(_particleImage);
            // A false and four zeros fill the slots SetParameterString reads as rotation, border
            // and border color, so every item writes the same values there.
            pp.SetBool(false);
            pp.SetInt(0);
            pp.SetInt(0);
            pp.SetInt(0);
            pp.SetInt(0);
            pp.SetInt(_opacity);
            return pp.Buffer;
        }

        /// <summary>
        /// Compares the serialized strings, so _id, _editable and color alpha play no part in
        /// equality.
        /// </summary>
        public bool IsTheSame(BEBackgroundItem b)
        {
            return this.GetParameterString() == b.GetParameterString();
        }

        /// <summary>
        /// Reads the values in the order GetParameterString writes them. Color.FromArgb(r, g, b)
        /// gives each color full alpha.
        /// </summary>
        public void SetParameterString(String p)
        {
            ParameterParser pp = new ParameterParser(p);
            _baseColor = Color.FromArgb(pp.GetInt(), pp.GetInt(), pp.GetInt());
            _hasImage = pp.GetBool();
            _filename = pp.GetString();
            _isGradient = pp.GetInt();
            _gradientColor = Color.FromArgb(pp.GetInt(), pp.GetInt(), pp.GetInt());
            _gradientMode = pp.GetInt();
            _imageMode = pp.GetInt();
            _particleMode = pp.GetInt();
            _particleColor = Color.FromArgb(pp.GetInt(), pp.GetInt(), pp.GetInt());
            _particleSize = pp.GetInt();
            _particleImage = pp.GetInt();
            // Rotation, border and border color are read only to move the parser past their slots
            // so that _opacity is read from the right position.
            bool rotation = pp.GetBool();
            int border = pp.GetInt();
            Color borderColor = Color.FromArgb(pp.GetInt(), pp.GetInt(), pp.GetInt());
            _opacity = pp.GetInt();
        }

        /// <summary>
        /// Drops everything from the last ';' onward and trims, so "255 ; red" becomes "255" and
        /// "a;b;c" becomes "a;b". At end of stream it returns null, and the int.Parse that follows
        /// throws.
        /// </summary>
        private static string ReadLine(StreamReader sr)
        {
            string line = sr.ReadLine();
            if (line != null)
            {
                int index = line.LastIndexOf(';');
                if (index != -1)
                    line = line.Substring(0, index);
                line = line.Trim();
            }
            return line;
        }

        /// <summary>
        /// Each .bg file holds 20 values, one per line, in the order read below. A file that runs
        /// short, has a non-number or has a color channel outside 0 to 255 throws, and the catch
        /// below skips it, so the list holds only the files that parsed fully.
        /// </summary>
        public static List<BEBackgroundItem> GetAvailableBackgrounds()
        {
            List<BEBackgroundItem> list = new List<BEBackgroundItem>();

            BEBackgroundItem tmp;
            DirectoryInfo di = new DirectoryInfo(MainForm.BackgroundFullPath);
            FileInfo[] fi = di.GetFiles("*.bg");

            string line;
            foreach (FileInfo f in fi)
            {
                try
                {
                    using (StreamReader reader = f.OpenText())
                    {
                        tmp = new BEBackgroundItem();

                        line = ReadLine(reader);
                        tmp._id = int.Parse(line);
                        line = ReadLine(reader);
                        tmp._editable = (line == "1");

                        line = ReadLine(reader);
                        int r = int.Parse(line);
                        line = ReadLine(reader);
                        int g = int.Parse(line);
                        line = ReadLine(reader);
                        int b = int.Parse(line);
                        tmp._baseColor = Color.FromArgb(r, g, b);
                        line = ReadLine(reader);
                        tmp._hasImage = (line == "1");


                        line = ReadLine(reader);
                        // The stored file name gets MainForm.BackgroundPath in front; it is made
                        // into a full path only when the image is loaded.
                        tmp._filename = MainForm.BackgroundPath + line;
                        line = ReadLine(reader);
                        tmp._isGradient = int.Parse(line);

                        line = ReadLine(reader);
                        r = int.Parse(line);
                        line = ReadLine(reader);
                        g = int.Parse(line);
                        line = ReadLine(reader);
                        b = int.Parse(line);
                        tmp._gradientColor = Color.FromArgb(r, g, b);
                        line = ReadLine(reader);
                        tmp._gradientMode = int.Parse(line);

                        line = ReadLine(reader);
                        tmp._imageMode = int.Parse(line);

                        line = ReadLine(reader);
                        tmp._particleMode = int.Parse(line);

                        line = ReadLine(reader);
                        r = int.Parse(line);
                        line = ReadLine(reader);
                        g = int.Parse(line);
                        line = ReadLine(reader);
                        b = int.Parse(line);
                        tmp._particleColor = Color.FromArgb(r, g, b);
                        line = ReadLine(reader);
                        tmp._particleSize = int.Parse(line);
                        line = ReadLine(reader);
                        tmp._particleImage = int.Parse(line);

                        tmp._opacity = int.Parse(ReadLine(reader));
                    }

                    // While _preloadImages is false no image is loaded here, and GetThumbnail
                    // loads the file itself on every call.
                    if (tmp._hasImage && _preloadImages)
                    {
                        Image temp = GeneralTool.LoadImageFromFileLeakFree(GeneralTool.AddFullPath(tmp._filename));
                        _imageCollection.Add(tmp._filename, temp as Bitmap);
                    }

                    list.Add(tmp);
                }
                catch (Exception)
                {
                }
            }

            // Sorted by ascending _id. List.Sort is unstable, so items with the same id can come
            // out in any order.
            list.Sort(CompareBGItems);

            return list;
        }

        /// <summary>
        /// Keyed by _filename. Filled only during preloading and read by GetThumbnail instead of
        /// loading from disk.
        /// </summary>
        private static Dictionary<string, Bitmap> _imageCollection = new Dictionary<string, Bitmap>();
        /// <summary>
        /// Keyed by the parameter string built in GetThumbnail, so any change to size, border,
        /// colors, modes, file or opacity gives a new entry.
        /// </summary>
        public static Dictionary<string, Bitmap> _thumbCollection = new Dictionary<string, Bitmap>();
        private static bool _preloadImages = false;

        private static int CompareBGItems(BEBackgroundItem t1, BEBackgroundItem t2)
        {
            int i1 = t1._id;
            int i2 = t2._id;
            return i1.CompareTo(i2);
        }

        /// <summary>
        /// Particle fields are not passed on, so they do not affect the thumbnail.
        /// </summary>
        public Image GetThumbnail(int w, int h, bool border)
        {
            return GetThumbnail(w, h, border, _baseColor, _gradientColor, _isGradient, _gradientMode, _hasImage, _filename, _imageMode, _opacity);
        }

        /// <summary>
        /// Builds a temporary item from a parameter string so a saved background can be previewed
        /// without a list entry.
        /// </summary>
        public static Image GetThumbnail(int w, int h, bool border, String parameter)
        {
            BEBackgroundItem bg = new BEBackgroundItem();
            bg.SetParameterString(parameter);
            return bg.GetThumbnail(w, h, border);
        }

        public static Image GetThumbnail(int w, int h, bool border, Color baseColor, Color gradientColor, int isGradient, int gradientMode, bool hasImage, String filename, int imageMode, int opacity)
        {
            // Once more than 1000 thumbnails are cached, every cached bitmap is disposed and the
            // cache starts empty.
            if (_preloadImages && _thumbCollection.Count > 1000)
            {
                foreach (KeyValuePair<string, Bitmap> kvp in _thumbCollection)
                {
                    kvp.Value.Dispose();
                }
                _thumbCollection.Clear();
            }

            int width;
            int height;
            width = w;
            height = h;

            // Image sizes are scaled against the open document's size, so a background image keeps
            // its proportion to the slide. With no document open, width equals w and scale is 1.
            if (MainForm.Instance().getCurrentDoc() != null)
            {
                width = MainForm.Instance().getCurrentDoc().Width;
                height = MainForm.Instance().getCurrentDoc().Height;
            }

            // Example: w = 100 and a document 800 wide give scale 0.125, so an 800x600 image is
            // drawn 100x75.
            float scale = (float)w / (float)width;

            // The cache key starts with the scale as a whole percent ("12" in the example above),
            // so the same thumbnail size for documents of different widths gets different entries.
            string name =
                ((int)(scale * 100)).ToString() + "_"
                + w.ToString() + "_"
                + h.ToString() + "_"
                + border.ToString() + "_"
                + baseColor.R.ToString() + "_" + baseColor.G.ToString() + "_" + baseColor.B.ToString() + "_"
                + gradientColor.R.ToString() + "_" + gradientColor.G.ToString() + "_" + gradientColor.B.ToString() + "_"
                + isGradient.ToString() + "_"
                + gradientMode.ToString() + "_"
                + hasImage.ToString() + "_"
                + filename + "_"
                + imageMode.ToString() + "_" + opacity.ToString();

            Bitmap cachedBitmap = null;
            if (_thumbCollection.TryGetValue(name, out cachedBitmap))
            {
                // The caller receives the cached instance itself, not a copy.
                return cachedBitmap;
            }


            Bitmap image;
            image = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            Graphics gr;

            gr = Graphics.FromImage(image);
            if (isGradient == 1)
            {
                LinearGradientBrush brush;
                switch (gradientMode)
                {
                    case 0:
                        brush = new LinearGradientBrush(new Rectangle(0, 0, w, h), baseColor, gradientColor, LinearGradientMode.Vertical);
                        gr.FillRectangle(brush, 0, 0, w, h);
                        brush.Dispose();
                        break;
                    case 1:
                        brush = new LinearGradientBrush(new Rectangle(0, 0, w, h), baseColor, gradientColor, LinearGradientMode.Horizontal);
                        gr.FillRectangle(brush, 0, 0, w, h);
                        brush.Dispose();
                        break;
                    case 2:
                        // The two halves overlap by a few pixels so no unpainted row is left at
                        // the seam. Example h = 100: the top fill covers rows 0 to 49, the bottom
                        // fill starts at row 49, and its brush rectangle starts two rows higher so
                        // the colors line up with the fill.
                        brush = new LinearGradientBrush(new Rectangle(0, 0, w, h / 2), baseColor, gradientColor, LinearGradientMode.Vertical);
                        gr.FillRectangle(brush, 0, 0, w, h / 2);
                        brush.Dispose();
                        brush = new LinearGradientBrush(new Rectangle(0, (h / 2) - 2, w, (h / 2) + 4), gradientColor, baseColor, LinearGradientMode.Vertical);
                        gr.FillRectangle(brush, 0, (h / 2) - 1, w, (h / 2) + 2);
                        brush.Dispose();
                        break;
                    case 3:
                        brush = new LinearGradientBrush(new Rectangle(0, 0, w / 2, h), baseColor, gradientColor, LinearGradientMode.Horizontal);
                        gr.FillRectangle(brush, 0, 0, w / 2, h);
                        brush.Dispose();
                        brush = new LinearGradientBrush(new Rectangle((w / 2) - 2, 0, (w / 2) + 4, h), gradientColor, baseColor, LinearGradientMode.Horizontal);
                        gr.FillRectangle(brush, (w / 2) - 1, 0, (w / 2) + 2, h);
                        brush.Dispose();
                        break;
                }
            }
            else if (isGradient == 0)
            {
                SolidBrush brush;
                brush = new SolidBrush(baseColor);
                gr.FillRectangle(brush, 0, 0, w, h);
                brush.Dispose();
            }

            // The image is drawn only when hasImage is set and a file name is given.
            if (hasImage)
            {
                if (filename != null && filename != string.Empty)
                {
                    Image bImage = null;
                    if (_preloadImages)
                    {
                        bImage = _imageCollection[filename];
                    }
                    else
                    {
                        bImage = GeneralTool.LoadImageFromFileLeakFree(GeneralTool.AddFullPath(filename));
                    }
                    // x and y center the scaled image. With w = 100 and a 100x75 scaled image, x
                    // is 0; with h = 80, y is 2.
                    int x = (w - (int)(bImage.Width * scale)) / 2;
                    int y = (h - (int)(bImage.Height * scale)) / 2;

                    Rectangle imageRectangle = new Rectangle(0, 0, bImage.Width, bImage.Height);

                    switch (imageMode)
                    {
                        case 0:
                            // Mode 0 stretches the image over the whole thumbnail. A strip one
                            // pixel wide (or high) is first copied into three columns (or rows)
                            // and only the first is used as the source. This gives the scaling
                            // filter neighboring pixels of the same color instead of empty ones at
                            // the edge.
                            if (bImage.Width == 1)
                            {
                                Bitmap tempImage = new Bitmap(3, bImage.Height, PixelFormat.Format32bppArgb);
                                Graphics gr2 = Graphics.FromImage(tempImage);
                                gr2.DrawImageUnscaled(bImage, 0, 0);
                                gr2.DrawImageUnscaled(bImage, 1, 0);
                                gr2.DrawImageUnscaled(bImage, 2, 0);
                                gr2.Dispose();
                                Rectangle destRect = new Rectangle(0, 0, w, h);
                                Rectangle srcRect = new Rectangle(0, 0, 1, bImage.Height);
                                gr.DrawImage(tempImage, destRect, srcRect, GraphicsUnit.Pixel);
                                tempImage.Dispose();
                            }
                            else if (bImage.Height == 1)
                            {
                                Bitmap tempImage = new Bitmap(bImage.Width, 3, PixelFormat.Format32bppArgb);
                                Graphics gr2 = Graphics.FromImage(tempImage);
                                gr2.DrawImageUnscaled(bImage, 0, 0);
                                gr2.DrawImageUnscaled(bImage, 0, 1);
                                gr2.DrawImageUnscaled(bImage, 0, 2);
                                gr2.Dispose();
                                Rectangle destRect = new Rectangle(0, 0, w, h);
                                Rectangle srcRect = new Rectangle(0, 0, bImage.Width, 1);
                                gr.DrawImage(tempImage, destRect, srcRect, GraphicsUnit.Pixel);
                                tempImage.Dispose();
                            }
                            else
                            {
                                gr.DrawImage(bImage, 0, 0, w, h);
                            }
                            break;
                        // Modes 1 to 9 draw the image at its scaled size: 1 centered, 2 top-left,
                        // 3 top-center, 4 top-right, 5 right-middle, 6 bottom-right, 7
                        // bottom-center, 8 bottom-left, 9 left-middle.
                        case 1: gr.DrawImage(bImage, new Rectangle(x, y, (int)(bImage.Width * scale), (int)(bImage.Height * scale)), imageRectangle, GraphicsUnit.Pixel); break;
                        case 2: gr.DrawImage(bImage, new Rectangle(0, 0, (int)(bImage.Width * scale), (int)(bImage.Height * scale)), imageRectangle, GraphicsUnit.Pixel); break;
                        case 3: gr.DrawImage(bImage, new Rectangle(x, 0, (int)(bImage.Width * scale), (int)(bImage.Height * scale)), imageRectangle, GraphicsUnit.Pixel); break;
                        case 4: gr.DrawImage(bImage, new Rectangle(w - ((int)(bImage.Width * scale)), 0, (int)(bImage.Width * scale), (int)(bImage.Height * scale)), imageRectangle, GraphicsUnit.Pixel); break;
                        case 5: gr.DrawImage(bImage, new Rectangle(w - ((int)(bImage.Width * scale)), y, (int)(bImage.Width * scale), (int)(bImage.Height * scale)), imageRectangle, GraphicsUnit.Pixel); break;
                        case 6: gr.DrawImage(bImage, new Rectangle(w - ((int)(bImage.Width * scale)), h - ((int)(bImage.Height * scale)), (int)(bImage.Width * scale), (int)(bImage.Height * scale)), imageRectangle, GraphicsUnit.Pixel); break;
                        case 7: gr.DrawImage(bImage, new Rectangle(x, h - ((int)(bImage.Height * scale)), (int)(bImage.Width * scale), (int)(bImage.Height * scale)), imageRectangle, GraphicsUnit.Pixel); break;
                        case 8: gr.DrawImage(bImage, new Rectangle(0, h - ((int)(bImage.Height * scale)), (int)(bImage.Width * scale), (int)(bImage.Height * scale)), imageRectangle, GraphicsUnit.Pixel); break;
                        case 9: gr.DrawImage(bImage, new Rectangle(0, y, (int)(bImage.Width * scale), (int)(bImage.Height * scale)), imageRectangle, GraphicsUnit.Pixel); break;
                    }
                    // A preloaded image belongs to _imageCollection and stays alive; one loaded
                    // just for this call is disposed here.
                    if (!_preloadImages)
                        bImage.Dispose();
                }
            }
            gr.Dispose();

            Bitmap finalImage = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            Graphics g = Graphics.FromImage(finalImage);

            // The tiled transparency pattern goes underneath so that reduced opacity shows as the
            // pattern showing through.
            using (TextureBrush tb = new TextureBrush(Properties.Resources.transparency, System.Drawing.Drawing2D.WrapMode.Tile))
            {
                g.FillRectangle(tb, 0, 0, w, h);
            }
            /* apply opacity */
            ImageAttributes imageAttributes = new ImageAttributes();
            float alpha = (float)opacity / 100.0f;
            // The alpha-1 term in the translation row is added to each pixel's alpha. With opacity
            // 70, alpha drops by 0.3: an opaque pixel ends at 0.7, and one already at 0.2 is
            // clamped to 0.
            float[][] colorMatrixElements = {
               new float[] {1,  0,  0,  0, 0},
               new float[] {0,  1,  0,  0, 0},
               new float[] {0,  0,  1,  0, 0},
               new float[] {0,  0,  0,  1, 0},
               new float[] {0,  0,  0,  alpha-1,  1}};
            ColorMatrix colorMatrix = new ColorMatrix(colorMatrixElements);
            imageAttributes.SetColorMatrix(colorMatrix);
            g.DrawImage(image, new Rectangle(0, 0, w, h), 0, 0, w, h, GraphicsUnit.Pixel, imageAttributes);

            if (border)
            {
                g.DrawRectangle(Pens.Black, 0, 0, w - 1, h - 1);
            }
            g.Dispose();

            image.Dispose();

            // Without preloading the new bitmap is not cached and belongs to the caller.
            if (_preloadImages)
            {
                _thumbCollection.Add(name, finalImage);
            }

            return finalImage;
        }
    }
}
