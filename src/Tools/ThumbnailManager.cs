using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using GalleNia.Tools;

namespace GalleNia
{
    /// <summary>
    /// The slides' thumbnails, keyed by slide name (unique: ticks and ID). Each one is also kept
    /// as a PNG in the user's thumbnail folder, so a document reopened on the same machine gets its
    /// thumbnails back through LoadCache instead of rendering every slide.
    /// </summary>
    public static class ThumbnailManager
    {
        private static Dictionary<string, Bitmap> _thumbnails = new Dictionary<string, Bitmap>();

        private static string CacheFile(string name)
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "SelraFen", "Thumbnails");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, name + ".png");
        }

        /// <summary>
        /// The slide's thumbnail becomes thumb, in memory and on disk. The bitmap it replaces is
        /// not disposed, since the slide strip may still show it.
        /// </summary>
        public static void Refresh(string name, Bitmap thumb)
        {
            _thumbnails[name] = thumb;
            thumb.Save(CacheFile(name), System.Drawing.Imaging.ImageFormat.Png);
        }

        /// <summary>
        /// True when the slide's thumbnail is in memory or could be read from the disk cache.
        /// </summary>
        public static bool LoadCache(string name)
        {
            if (_thumbnails.ContainsKey(name))
                return true;
            string file = CacheFile(name);
            if (!File.Exists(file))
                return false;
            _thumbnails[name] = (Bitmap)GeneralTool.LoadImageFromFileLeakFree(file);
            return true;
        }

        /// <summary>
        /// The slide's thumbnail, or null.
        /// </summary>
        public static Bitmap GetThumbnail(string name)
        {
            Bitmap b;
            _thumbnails.TryGetValue(name, out b);
            return b;
        }

        /// <summary>
        /// Forgets a deleted slide's thumbnail, with its disk copy.
        /// </summary>
        public static void Remove(string name)
        {
            _thumbnails.Remove(name);
            File.Delete(CacheFile(name));
        }

        /// <summary>
        /// Empties the memory (a document is closed); the disk cache stays for LoadCache.
        /// </summary>
        public static void Clear()
        {
            _thumbnails.Clear();
        }
    }
}
