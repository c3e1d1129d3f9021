/*
 * Shows an integer property as a decimal number in the grid, where the int holds the displayed
 * value times 1000: 2500 shows as 2.5, and typing 1.5 stores 1500. Scaling truncates toward zero
 * through the int cast. Parsing and formatting use float.TryParse and ToString with the current
 * culture.
 */
using System;
using System.ComponentModel;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public class SecondsConverter : Int32Converter
    {
        public SecondsConverter() : base()
        {
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            // First normalises value to the scaled int: an int is used as is, a float or a parsed
            // string is multiplied by 1000, and text that does not parse becomes 0.
            int intvalue = 0;
            if (value.GetType() == typeof(int))
            {
                intvalue = (int)value;
            }
            if (value.GetType() == typeof(float))
            {
                float floatvalue = (float)value;
                intvalue = (int)(floatvalue * 1000);
            }
            if (value.GetType() == typeof(string))
            {
                string stringvalue = (string)value;
                float l;
                if (float.TryParse(stringvalue, out l) == false)
                    intvalue = 0;
                else
                    intvalue = (int)(l * 1000);
            }

            if (destType == typeof(float))
            {
                return intvalue / 1000f;
            }
            if (destType == typeof(int))
            {
                return intvalue;
            }
            if (destType == typeof(string))
            {
                float floatvalue = intvalue / 1000f;
                return floatvalue.ToString(); 
            }
            // Any other destType gets the original value back unconverted.
            return value;
        }

        /// <summary>
        /// Converts in the direction the input type implies: an int becomes a float divided by
        /// 1000, and a float or a string becomes the int times 1000. Text that does not parse
        /// returns the constant 1337, and any other type returns 0.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            if (value.GetType() == typeof(int))
            {
                int intvalue = (int)value;
                return intvalue / 1000f;
            }
            if (value.GetType() == typeof(float))
            {
                float floatvalue = (float)value;
                return (int)(floatvalue * 1000);
            }
            if (value.GetType() == typeof(string))
            {
                string stringvalue = (string)value;
                float l;
                if (float.TryParse(stringvalue, out l) == false)
                    return 1337;
                else
                    return (int)(l * 1000);
            }

            return 0;
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if ((destType == typeof(Int32)) || (destType == typeof(Single)) || (destType == typeof(string)))
                return true;
            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            if ((srcType == typeof(Int32)) || (srcType == typeof(Single)) || (srcType == typeof(string)))
                return true;
            return false;
        }

    }

}
