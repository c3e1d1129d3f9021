/*
 * Hides a color's text in the property grid and turns off text editing. ConvertTo caches the color
 * and returns an empty string for any target type. ConvertFrom ignores its input and returns that
 * cached color, and CanConvertFrom reports false.
 */
using System;
using System.ComponentModel;
using System.Drawing;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public class MyColorConverter : ColorConverter
    {
        private Color _color;

        public MyColorConverter()
            : base()
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            _color = (Color)value;
            return string.Empty;
        }

        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            // Returns default(Color), which is Color.Empty, if this instance has never run
            // ConvertTo.
            return _color;
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            return false;
        }
    }
}
