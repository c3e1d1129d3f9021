using System.Collections.Generic;

namespace GalleNia.Tools
{
    /// <summary>
    /// Process-wide cache of the text images made by SETextImage, keyed by their arguments, so a
    /// text redrawn at another zoom or re-exported is rendered once. Callers share the bitmaps and
    /// never dispose them; Clean frees them all when a document is closed.
    /// </summary>
    internal class SETextResourceManager
    {
        private static Dictionary<string, SETextImage.SETextImageInfo> _resources = new Dictionary<string, SETextImage.SETextImageInfo>();

        /// <summary>
        /// The cached render for key, or null.
        /// </summary>
        public static SETextImage.SETextImageInfo Get(string key)
        {
            SETextImage.SETextImageInfo info;
            _resources.TryGetValue(key, out info);
            return info;
        }

        public static void Add(string key, SETextImage.SETextImageInfo info)
        {
            _resources[key] = info;
        }

        public static void Clean()
        {
            foreach (SETextImage.SETextImageInfo r in _resources.Values)
            {
                r._image.Dispose();
            }
            _resources.Clear();
            Log.WriteInFile("TRM::Clean");
        }
    }
}
