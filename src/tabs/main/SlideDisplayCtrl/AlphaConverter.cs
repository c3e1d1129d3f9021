/*
 * Offers a fixed, exclusive drop-down of three resource strings for an alpha level property:
 * opaque, semi-transparent and transparent, in that order. The constructor fills the list once per
 * instance, and GetStandardValues copies it into a new array on each call.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using GalleNia.tabs.main.SlideDisplayCtrl;
using GalleNia.Properties;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public class AlphaConverter : TypeConverter
    {
        private List<string> _levels = new List<string>();

        public AlphaConverter()
        {
            _levels.Add(Resources.AlphaLevelOpaque);
            _levels.Add(Resources.AlphaLevelSemiTransparent);
            _levels.Add(Resources.AlphaLevelTransparent);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Exclusive means the grid accepts only these strings, not free text.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            string[] pool = new string[_levels.Count];
            for (int i = 0; i < _levels.Count; i++)
            {
                pool[i] = _levels[i];
            }
            return new TypeConverter.StandardValuesCollection(pool);
        }


    }

}
