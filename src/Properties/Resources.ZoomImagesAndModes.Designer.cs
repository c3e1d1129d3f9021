namespace GalleNia.Properties {
    using System.Resources;

    internal partial class Resources {

        internal static System.Drawing.Bitmap zoom_4x_off {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_4x_off_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_off_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_4x_on {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_4x_on_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_on_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_4x_over {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_4x_over_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_4x_over_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_auto_off {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_off", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_auto_off_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_off_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_auto_on {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_on", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_auto_on_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_on_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_auto_over {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_over", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap zoom_auto_over_mac {
            get {
                object obj = ResourceManager.GetObject("zoom_auto_over_mac", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }

        internal static string ZoomMovie {
            get {
                return ResourceManager.GetString("ZoomMovie", resourceCulture);
            }
        }

        internal static string ZoomTransitionMode0 {
            get {
                return ResourceManager.GetString("ZoomTransitionMode0", resourceCulture);
            }
        }

        internal static string ZoomTransitionMode1 {
            get {
                return ResourceManager.GetString("ZoomTransitionMode1", resourceCulture);
            }
        }

        internal static string ZoomTransitionMode2 {
            get {
                return ResourceManager.GetString("ZoomTransitionMode2", resourceCulture);
            }
        }

        internal static string ZoomTransitionMode3 {
            get {
                return ResourceManager.GetString("ZoomTransitionMode3", resourceCulture);
            }
        }
    }
}
