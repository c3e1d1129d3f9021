/*
 * Shows only the short name of a stored path in the grid while the property keeps its full path.
 * ConvertTo remembers the full path on the instance and strips the folders and everything up to
 * the first underscore. ConvertFrom returns the remembered path, and CanConvertFrom is false, so
 * the text cannot be edited.
 */
using System;
using System.ComponentModel;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public class PathnameConverter : StringConverter
    {
        private string _fullPath;

        public PathnameConverter()
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            _fullPath = (string)value;

            if (_fullPath == null)
                return null;

            string path;
            path = _fullPath;
            int index = path.LastIndexOf('/');
            int index2 = path.LastIndexOf('\\');
            if (index2 > index)
                index = index2;
            if (index > 0)
                path = _fullPath.Substring(index + 1);

            // Cuts at the first underscore only when it lies past position 0; for example
            // "C:\pics\0042_beach.jpg" becomes "beach.jpg".
            index = path.IndexOf('_');
            if (index > 0)
                path = path.Substring(index + 1);

            return path;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            return _fullPath;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return false;
        }
    }



}
