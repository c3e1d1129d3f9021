using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading;
using GalleNia.Tools;

namespace GalleNia
{
    /// <summary>
    /// Paths, files, images and system helpers shared by the whole program.
    /// Media paths are stored relative: Slash+"tmp"+Slash+name for a file of the working folder,
    /// Slash+"Data"+Slash+... for a file shipped beside the program. AddFullPath turns them back
    /// into full paths, with the same rules as SEBase.GetMediaPathList.
    /// </summary>
    public class GeneralTool
    {
        /// <summary>
        /// The platform's directory separator.
        /// </summary>
        public static readonly string Slash = Path.DirectorySeparatorChar.ToString();

        // Pictures picked by the user are brought down to this size at most.
        private const int MAX_IMAGE_SIZE = 1024;

        // Codes of the "Language" setting, in the order of the Options dialog; 0 keeps the
        // system's language.
        private static readonly string[] LANGUAGES = { null, "en", "fr", "it", "es", "nl", "de" };

        private static string _tmpPath;
        private static float _dpiX = 96f;
        private static float _dpiY = 96f;

        /// <summary>
        /// TImageInfo describes a picture written to the working folder: filename is its full
        /// path, w and h the size of the picture, wt and ht the size of the saved bitmap, which
        /// holds the picture centred (the two sizes are equal for every file written here).
        /// </summary>
        public class TImageInfo
        {
            public string filename;
            public int w;
            public int h;
            public int wt;
            public int ht;

            public TImageInfo()
            {
                filename = string.Empty;
            }

            public TImageInfo(TImageInfo b)
            {
                filename = b.filename;
                w = b.w;
                h = b.h;
                wt = b.wt;
                ht = b.ht;
            }
        }

        #region Folders

        /// <summary>
        /// Creates the working folder.
        /// </summary>
        public static void Init()
        {
            Directory.CreateDirectory(GetTmpPath());
        }

        /// <summary>
        /// Folder of the running program, without a trailing separator.
        /// </summary>
        public static string GetAppDir()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('/', '\\');
        }

        /// <summary>
        /// The user's working folder (under the local application data), created on first use. It
        /// ends with the separator, so callers write GetTmpPath()+name.
        /// </summary>
        public static string GetTmpPath()
        {
            if (_tmpPath == null)
            {
                string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelraFen", "Work");
                Directory.CreateDirectory(dir);
                _tmpPath = dir + Slash;
            }
            return _tmpPath;
        }

        /// <summary>
        /// The system's temporary folder, without a trailing separator.
        /// </summary>
        public static string GetTmpDir()
        {
            return Path.GetTempPath().TrimEnd('/', '\\');
        }

        /// <summary>
        /// The user's home folder; the sample project goes to its Documents/SelraFen.
        /// </summary>
        public static string GetCommonDocDir()
        {
            return Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
        }

        /// <summary>
        /// Folder of the fonts made with the font creator, without a trailing separator.
        /// </summary>
        public static string GetUserFontDir()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelraFen", "Fonts");
        }

        /// <summary>
        /// Folder of the background templates saved by the user.
        /// </summary>
        public static string GetUserBGTemplateDir()
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelraFen", "BGTemplates");
        }

        #endregion

        #region Paths

        /// <summary>
        /// Both separators become Slash.
        /// </summary>
        private static string ToSlash(string path)
        {
            return path.Replace('\\', Path.DirectorySeparatorChar).Replace('/', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Full path of a stored media path. A Slash+"data"+Slash prefix (any case) resolves under
        /// the program's folder; a drive letter, the working folder, the program's folder or another
        /// full path stays as it is; anything else, including Slash+"tmp"+Slash+name, resolves under
        /// the working folder. For example "\tmp\b.png" gives GetTmpPath()+"tmp/b.png".
        /// </summary>
        public static string AddFullPath(string path)
        {
            string p = ToSlash(path);
            if (p.StartsWith(Slash + "data" + Slash, StringComparison.OrdinalIgnoreCase))
                return GetAppDir() + p;
            if (p.Length > 1 && p[1] == ':')
                return p;
            if (p.StartsWith(GetTmpPath()) || p.StartsWith(GetAppDir() + Slash))
                return p;
            // Slash+"tmp"+Slash+name (no deeper folder) is the stored form of a working file, not
            // the system's temporary folder.
            string tmp = Slash + "tmp" + Slash;
            bool workName = p.StartsWith(tmp) && p.IndexOf(Path.DirectorySeparatorChar, tmp.Length) < 0;
            if (!workName && Path.IsPathRooted(p))
                return p;
            return GetTmpPath() + p.TrimStart(Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// Both separators become Slash and doubled separators become one: "a\\b//c" gives "a/b/c"
        /// on Linux. Paths built as GetTmpPath()+Slash+... come out openable.
        /// </summary>
        public static string CleanPath(string path)
        {
            string p = ToSlash(path);
            string twice = Slash + Slash;
            while (p.Contains(twice))
                p = p.Replace(twice, Slash);
            return p;
        }

        /// <summary>
        /// The stored name of a file of the working folder: Slash+"tmp"+Slash+file name. The folder
        /// part of the given path is dropped, so "C:\a\b.png" gives "/tmp/b.png" on Linux.
        /// </summary>
        public static string GetTmpFilename(string path)
        {
            return Slash + "tmp" + Slash + GetFilename(path);
        }

        /// <summary>
        /// The part after the last '/' or '\'.
        /// </summary>
        public static string GetFilename(string path)
        {
            int i = Math.Max(path.LastIndexOf('/'), path.LastIndexOf('\\'));
            return path.Substring(i + 1);
        }

        /// <summary>
        /// The part before the last '/' or '\', without the separator; "" without one.
        /// </summary>
        public static string GetPath(string path)
        {
            int i = Math.Max(path.LastIndexOf('/'), path.LastIndexOf('\\'));
            return i < 0 ? string.Empty : path.Substring(0, i);
        }

        /// <summary>
        /// The file name without the time stamp that the working copies get in front:
        /// "637000000000000000_sky.png" gives "sky.png". Other names come back as their file name.
        /// </summary>
        public static string GetFilenameNoTimestamp(string path)
        {
            string name = GetFilename(path);
            int i = name.IndexOf('_');
            long ticks;
            if (i >= 15 && long.TryParse(name.Substring(0, i), NumberStyles.None, CultureInfo.InvariantCulture, out ticks))
                return name.Substring(i + 1);
            return name;
        }

        /// <summary>
        /// A path under the program's folder becomes relative to it (starting with a separator);
        /// any other path is kept whole.
        /// </summary>
        public static string GetPathFromApp(string path)
        {
            string app = GetAppDir();
            if (path.StartsWith(app + "/") || path.StartsWith(app + "\\"))
                return path.Substring(app.Length);
            return path;
        }

        /// <summary>
        /// extension with or without its dot: ("a.avi", "mp4") gives "a.mp4".
        /// </summary>
        public static string ChangeExtension(string path, string extension)
        {
            return Path.ChangeExtension(path, extension);
        }

        /// <summary>
        /// The preview picture of a movie: the movie's name without its extension plus "_5.png",
        /// or "_5.jpg" when only that one exists.
        /// </summary>
        public static string GetMovieThumbname(string movie)
        {
            int dot = movie.LastIndexOf('.');
            string name = dot < 0 ? movie : movie.Substring(0, dot);
            if (!File.Exists(AddFullPath(name + "_5.png")) && File.Exists(AddFullPath(name + "_5.jpg")))
                return name + "_5.jpg";
            return name + "_5.png";
        }

        #endregion

        #region Files

        /// <summary>
        /// Copies src over dst; copying a file onto itself does nothing.
        /// </summary>
        public static void CopyFileOverwrite(string src, string dst)
        {
            if (Path.GetFullPath(CleanPath(src)) == Path.GetFullPath(CleanPath(dst)))
                return;
            File.Copy(CleanPath(src), CleanPath(dst), true);
        }

        /// <summary>
        /// Copies a file into the working folder under name, where GetTmpFilename(name) finds it.
        /// </summary>
        public static void CopyToTmp(string src, string name)
        {
            string dst = AddFullPath(GetTmpFilename(name));
            Directory.CreateDirectory(GetPath(dst));
            CopyFileOverwrite(src, dst);
        }

        /// <summary>
        /// Copies Data/path of the program's folder into the working folder under name.
        /// </summary>
        public static void CopyFromDataToTmp(string path, string name)
        {
            CopyToTmp(GetAppDir() + Slash + "Data" + Slash + ToSlash(path), name);
        }

        public static void DeleteFile(string path)
        {
            File.Delete(path);
        }

        public static string ReadFile(string path)
        {
            return File.ReadAllText(path);
        }

        public static void WriteFile(string path, string text)
        {
            File.WriteAllText(path, text);
        }

        #endregion

        #region Images

        /// <summary>
        /// Loads a picture without keeping its file locked.
        /// </summary>
        public static Image LoadImageFromFile(string path)
        {
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(CleanPath(path))));
        }

        /// <summary>
        /// Loads a picture into a plain 32-bit bitmap and frees the decoder at once.
        /// </summary>
        public static Image LoadImageFromFileLeakFree(string path)
        {
            using (Image img = LoadImageFromFile(path))
            {
                return new Bitmap(img);
            }
        }

        /// <summary>
        /// Copy of the picture in the working folder, at most 1024 pixels wide and high.
        /// </summary>
        public static TImageInfo ResizeImageEx(string src, string name)
        {
            return ResizeImageEx(src, name, false, MAX_IMAGE_SIZE);
        }

        public static TImageInfo ResizeImageEx(string src, string name, bool powerOf2)
        {
            return ResizeImageEx(src, name, powerOf2, MAX_IMAGE_SIZE);
        }

        /// <summary>
        /// Copy of the picture in the working folder, brought down to maxSize keeping its ratio.
        /// With powerOf2 it is stretched up to power-of-two sides instead (textures). The copy's
        /// name is the time stamp, '_' and the file name of name; its extension gives the format.
        /// </summary>
        public static TImageInfo ResizeImageEx(string src, string name, bool powerOf2, int maxSize)
        {
            using (Image img = LoadImageFromFileLeakFree(src))
            {
                float scale = Math.Min(1f, (float)maxSize / Math.Max(img.Width, img.Height));
                int w = Math.Max(1, (int)(img.Width * scale));
                int h = Math.Max(1, (int)(img.Height * scale));
                if (powerOf2)
                {
                    w = Math.Min(GetPowerOf2Value(w), GetPowerOf2Value(maxSize));
                    h = Math.Min(GetPowerOf2Value(h), GetPowerOf2Value(maxSize));
                }
                return SaveInTmp(img, new Rectangle(0, 0, img.Width, img.Height), name, w, h);
            }
        }

        /// <summary>
        /// Copy of the picture in the working folder, stretched to w x h.
        /// </summary>
        public static TImageInfo ResizeImageEx(string src, string name, int w, int h)
        {
            using (Image img = LoadImageFromFileLeakFree(src))
            {
                return SaveInTmp(img, new Rectangle(0, 0, img.Width, img.Height), name, w, h);
            }
        }

        /// <summary>
        /// Copy of the w x h part at x, y of the picture in the working folder.
        /// </summary>
        public static TImageInfo CropImage(string src, string name, int x, int y, int w, int h)
        {
            using (Image img = LoadImageFromFileLeakFree(src))
            {
                return SaveInTmp(img, new Rectangle(x, y, w, h), name, w, h);
            }
        }

        private static TImageInfo SaveInTmp(Image img, Rectangle part, string name, int w, int h)
        {
            TImageInfo info = new TImageInfo();
            info.filename = AddFullPath(GetTmpFilename(DateTime.Now.Ticks + "_" + GetFilename(name)));
            info.w = info.wt = w;
            info.h = info.ht = h;
            Directory.CreateDirectory(GetPath(info.filename));
            using (Bitmap b = Draw(img, part, w, h))
            {
                b.Save(info.filename, FormatOf(info.filename));
            }
            return info;
        }

        private static Bitmap Draw(Image img, Rectangle part, int w, int h)
        {
            Bitmap b = new Bitmap(w, h, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                g.PixelOffsetMode = PixelOffsetMode.HighQuality;
                g.DrawImage(img, new Rectangle(0, 0, w, h), part, GraphicsUnit.Pixel);
            }
            return b;
        }

        private static ImageFormat FormatOf(string path)
        {
            string ext = Path.GetExtension(path).ToLowerInvariant();
            if (ext == ".jpg" || ext == ".jpeg")
                return ImageFormat.Jpeg;
            if (ext == ".gif")
                return ImageFormat.Gif;
            if (ext == ".bmp")
                return ImageFormat.Bmp;
            return ImageFormat.Png;
        }

        /// <summary>
        /// Stretches the picture src to w x h into dst.
        /// </summary>
        public static void Interpolate(string src, int w, int h, string dst)
        {
            using (Image img = LoadImageFromFileLeakFree(src))
            using (Bitmap b = Draw(img, new Rectangle(0, 0, img.Width, img.Height), w, h))
            {
                b.Save(dst, FormatOf(dst));
            }
        }

        /// <summary>
        /// quality is the JPEG quality, 0 to 100.
        /// </summary>
        public static void SaveJpg(Bitmap bmp, string path, int quality)
        {
            EncoderParameters ep = new EncoderParameters(1);
            ep.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)quality);
            bmp.Save(path, GetEncoder(ImageFormat.Jpeg), ep);
        }

        public static ImageCodecInfo GetEncoder(ImageFormat format)
        {
            foreach (ImageCodecInfo codec in ImageCodecInfo.GetImageEncoders())
            {
                if (codec.FormatID == format.Guid)
                    return codec;
            }
            return null;
        }

        /// <summary>
        /// Smallest power of two not below value; 1 for value 1 or less.
        /// </summary>
        public static int GetPowerOf2Value(int value)
        {
            int p = 1;
            while (p < value)
                p *= 2;
            return p;
        }

        /// <summary>
        /// A black silhouette of the image, at half its opacity and of its size.
        /// </summary>
        public static Bitmap CreateShadow(Bitmap image)
        {
            ColorMatrix cm = new ColorMatrix();
            cm.Matrix00 = cm.Matrix11 = cm.Matrix22 = 0f;
            cm.Matrix33 = 0.5f;
            return DrawWithMatrix(image, cm, false);
        }

        /// <summary>
        /// The image upside down, fading from half opacity at the top to nothing at the bottom.
        /// </summary>
        public static Bitmap CreateReflection(Bitmap image)
        {
            ColorMatrix cm = new ColorMatrix();
            cm.Matrix33 = 0.5f;
            Bitmap b = DrawWithMatrix(image, cm, true);
            using (Bitmap fade = new Bitmap(1, 256, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(fade))
                using (LinearGradientBrush br = new LinearGradientBrush(new Rectangle(0, 0, 1, 256), Color.White, Color.Transparent, LinearGradientMode.Vertical))
                {
                    g.FillRectangle(br, 0, 0, 1, 256);
                }
                return ApplyAlpha(b, fade, 0, 0, b.Width, b.Height);
            }
        }

        /// <summary>
        /// A copy of the image with opacity (0 to 1) applied to its alpha.
        /// </summary>
        public static Image SetImageOpacity(Image image, float opacity)
        {
            ColorMatrix cm = new ColorMatrix();
            cm.Matrix33 = opacity;
            return DrawWithMatrix(image, cm, false);
        }

        private static Bitmap DrawWithMatrix(Image image, ColorMatrix cm, bool flipY)
        {
            Bitmap b = new Bitmap(image.Width, image.Height, PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(b))
            using (ImageAttributes ia = new ImageAttributes())
            {
                ia.SetColorMatrix(cm);
                if (flipY)
                {
                    g.TranslateTransform(0, image.Height);
                    g.ScaleTransform(1, -1);
                }
                g.DrawImage(image, new Rectangle(0, 0, image.Width, image.Height), 0, 0, image.Width, image.Height, GraphicsUnit.Pixel, ia);
            }
            return b;
        }

        /// <summary>
        /// Keeps the image only where the mask, stretched over the rectangle x, y, w, h, is opaque:
        /// each pixel's alpha is multiplied by the mask's. Pixels outside the rectangle are kept.
        /// A 32-bit image is changed and returned; any other is returned as a 32-bit copy.
        /// </summary>
        public static Bitmap ApplyAlpha(Bitmap image, Bitmap mask, int x, int y, int w, int h)
        {
            return MaskAlpha(image, mask, x, y, w, h, false);
        }

        /// <summary>
        /// As ApplyAlpha, but the image is removed where the mask is opaque.
        /// </summary>
        public static Bitmap ApplyAlphaInvert(Bitmap image, Bitmap mask, int x, int y, int w, int h)
        {
            return MaskAlpha(image, mask, x, y, w, h, true);
        }

        private static Bitmap MaskAlpha(Bitmap image, Bitmap mask, int x, int y, int w, int h, bool invert)
        {
            Bitmap target = image;
            if (image.PixelFormat != PixelFormat.Format32bppArgb && image.PixelFormat != PixelFormat.Format32bppPArgb)
                target = new Bitmap(image);
            Rectangle r = Rectangle.Intersect(new Rectangle(x, y, w, h), new Rectangle(0, 0, target.Width, target.Height));
            if (r.Width <= 0 || r.Height <= 0)
                return target;
            int[] mp;
            using (Bitmap m = new Bitmap(w, h, PixelFormat.Format32bppArgb))
            {
                using (Graphics g = Graphics.FromImage(m))
                {
                    g.DrawImage(mask, 0, 0, w, h);
                }
                mp = GetPixels(m, new Rectangle(r.X - x, r.Y - y, r.Width, r.Height));
            }
            bool premultiplied = target.PixelFormat == PixelFormat.Format32bppPArgb;
            int[] px = GetPixels(target, r);
            for (int i = 0; i < px.Length; i++)
            {
                uint p = (uint)px[i];
                uint ma = (uint)mp[i] >> 24;
                if (invert)
                    ma = 255 - ma;
                uint a = (p >> 24) * ma / 255;
                if (premultiplied)
                {
                    // Premultiplied colours fade with their alpha.
                    uint rr = ((p >> 16) & 0xff) * ma / 255;
                    uint gg = ((p >> 8) & 0xff) * ma / 255;
                    uint bb = (p & 0xff) * ma / 255;
                    px[i] = (int)((a << 24) | (rr << 16) | (gg << 8) | bb);
                }
                else
                {
                    px[i] = (int)((a << 24) | (p & 0xffffff));
                }
            }
            SetPixels(target, r, px);
            return target;
        }

        /// <summary>
        /// Inverts the colours of the bitmap in place; alpha is kept.
        /// </summary>
        public static void Negate(Bitmap image)
        {
            Rectangle r = new Rectangle(0, 0, image.Width, image.Height);
            int[] px = GetPixels(image, r);
            for (int i = 0; i < px.Length; i++)
                px[i] = (int)(((uint)px[i] & 0xff000000) | (~(uint)px[i] & 0xffffff));
            SetPixels(image, r, px);
        }

        /// <summary>
        /// True when every pixel of the picture is fully transparent.
        /// </summary>
        public static bool IsImageBlank(string path)
        {
            using (Bitmap b = (Bitmap)LoadImageFromFileLeakFree(path))
            {
                foreach (int p in GetPixels(b, new Rectangle(0, 0, b.Width, b.Height)))
                {
                    if (((uint)p >> 24) != 0)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The pixels of r as 32-bit ARGB values, row after row (premultiplied for a PArgb bitmap).
        /// </summary>
        private static int[] GetPixels(Bitmap b, Rectangle r)
        {
            PixelFormat f = b.PixelFormat == PixelFormat.Format32bppPArgb ? PixelFormat.Format32bppPArgb : PixelFormat.Format32bppArgb;
            BitmapData d = b.LockBits(r, ImageLockMode.ReadOnly, f);
            int[] px = new int[r.Width * r.Height];
            for (int j = 0; j < r.Height; j++)
                Marshal.Copy(d.Scan0 + j * d.Stride, px, j * r.Width, r.Width);
            b.UnlockBits(d);
            return px;
        }

        private static void SetPixels(Bitmap b, Rectangle r, int[] px)
        {
            PixelFormat f = b.PixelFormat == PixelFormat.Format32bppPArgb ? PixelFormat.Format32bppPArgb : PixelFormat.Format32bppArgb;
            BitmapData d = b.LockBits(r, ImageLockMode.WriteOnly, f);
            for (int j = 0; j < r.Height; j++)
                Marshal.Copy(px, j * r.Width, d.Scan0 + j * d.Stride, r.Width);
            b.UnlockBits(d);
        }

        #endregion

        #region Screen, fonts and text

        /// <summary>
        /// Keeps the screen's resolution for ConvertUsingDPIX/Y.
        /// </summary>
        public static void GetScreenDPI(Graphics g)
        {
            _dpiX = g.DpiX;
            _dpiY = g.DpiY;
        }

        /// <summary>
        /// A width in pixels at 96 dpi, scaled to the screen's resolution.
        /// </summary>
        public static int ConvertUsingDPIX(int value)
        {
            return (int)(value * _dpiX / 96f);
        }

        public static int ConvertUsingDPIY(int value)
        {
            return (int)(value * _dpiY / 96f);
        }

        /// <summary>
        /// The interface's sans-serif font at size points.
        /// </summary>
        public static Font LoadFont(int size, bool bold, bool italic)
        {
            FontStyle style = FontStyle.Regular;
            if (bold)
                style |= FontStyle.Bold;
            if (italic)
                style |= FontStyle.Italic;
            return new Font(FontFamily.GenericSansSerif, size, style);
        }

        /// <summary>
        /// True when the text holds Hebrew or Arabic letters.
        /// </summary>
        public static bool IsTextRightToLeft(string text)
        {
            foreach (char c in text)
            {
                if ((c >= '\u0590' && c <= '\u08ff') || (c >= '\ufb1d' && c <= '\ufdff') || (c >= '\ufe70' && c <= '\ufeff'))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Reverses the characters of each line; "ab\ncd" gives "ba\ndc".
        /// </summary>
        public static string InvertCharByLine(string text)
        {
            string[] lines = text.Split('\n');
            for (int i = 0; i < lines.Length; i++)
            {
                char[] c = lines[i].ToCharArray();
                Array.Reverse(c);
                lines[i] = new string(c);
            }
            return string.Join("\n", lines);
        }

        /// <summary>
        /// Drops every character outside ASCII: "/tmp/été.png" gives "/tmp/t.png".
        /// </summary>
        public static string StripUnicodeChar(string text)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (char c in text)
            {
                if (c < 128)
                    sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Texts written for the family's other product name get this program's name.
        /// </summary>
        public static string ChangeGalleNiaToSelraFen(string text)
        {
            return text.Replace("GalleNia", "SelraFen");
        }

        /// <summary>
        /// Easing of a motion path's preview: t runs over d, the result over b to b+c. Mode 5 eases
        /// out, 11 overshoots and comes back, 16 bounces at the end; any other mode is linear.
        /// </summary>
        public static float SC_Ease(int mode, float t, int b, int c, int d)
        {
            float x = t / d;
            float e;
            switch (mode)
            {
                case 5:
                    e = 1 - (1 - x) * (1 - x) * (1 - x);
                    break;
                case 11:
                    {
                        const float s = 1.70158f;
                        float y = x - 1;
                        e = y * y * ((s + 1) * y + s) + 1;
                    }
                    break;
                case 16:
                    if (x < 1 / 2.75f)
                        e = 7.5625f * x * x;
                    else if (x < 2 / 2.75f)
                        e = 7.5625f * (x -= 1.5f / 2.75f) * x + 0.75f;
                    else if (x < 2.5f / 2.75f)
                        e = 7.5625f * (x -= 2.25f / 2.75f) * x + 0.9375f;
                    else
                        e = 7.5625f * (x -= 2.625f / 2.75f) * x + 0.984375f;
                    break;
                default:
                    e = x;
                    break;
            }
            return b + c * e;
        }

        #endregion

        #region System

        /// <summary>
        /// Sets the interface language of the calling thread from the "Language" setting (0, the
        /// default, keeps the system's).
        /// </summary>
        public static void SetThreadLanguage()
        {
            int lang = Registry.GetInt("Language", 0);
            if (lang > 0 && lang < LANGUAGES.Length)
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(LANGUAGES[lang]);
        }

        /// <summary>
        /// Two-letter code of the interface language, in capitals ("FR").
        /// </summary>
        public static string GetLanguage()
        {
            return Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName.ToUpperInvariant();
        }

        /// <summary>
        /// Opens the address with the system's opener (xdg-open on Linux, the shell on Windows). A
        /// failure is logged; nothing is thrown.
        /// </summary>
        public static void OpenURL(string url)
        {
            try
            {
                ProcessStartInfo psi;
                if (Environment.OSVersion.Platform == PlatformID.Unix || Environment.OSVersion.Platform == PlatformID.MacOSX)
                {
                    psi = new ProcessStartInfo("xdg-open", "\"" + url + "\"");
                    psi.UseShellExecute = false;
                }
                else
                {
                    psi = new ProcessStartInfo(url);
                    psi.UseShellExecute = true;
                }
                Process.Start(psi);
            }
            catch (Exception ex)
            {
                Log.Write("OpenURL " + url + " failed: " + ex.Message);
                Log.WriteInFile("OpenURL " + url + " failed: " + ex.Message);
            }
        }

        /// <summary>
        /// The "SE_ShowNotes" setting: whether the slide notes are shown.
        /// </summary>
        public static bool ShowNotes()
        {
            return Registry.GetBool("SE_ShowNotes", false);
        }

        /// <summary>
        /// True when the "BannerPreviewMode" setting is 0, the HTML5 preview.
        /// </summary>
        public static bool HTML5PreviewEnabled()
        {
            return Registry.GetInt("BannerPreviewMode", 0) == 0;
        }

        public static void CleanGC()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        /// <summary>
        /// Free physical memory in MB.
        /// </summary>
        public static int GetMemoryAvailable()
        {
            if (File.Exists("/proc/meminfo"))
            {
                foreach (string line in File.ReadAllLines("/proc/meminfo"))
                {
                    // "MemAvailable:    8123456 kB"
                    if (line.StartsWith("MemAvailable:"))
                        return (int)(long.Parse(line.Substring(13).Replace("kB", string.Empty).Trim(), CultureInfo.InvariantCulture) / 1024);
                }
            }
            using (PerformanceCounter pc = new PerformanceCounter("Memory", "Available MBytes"))
            {
                return (int)pc.NextValue();
            }
        }

        #endregion
    }
}
