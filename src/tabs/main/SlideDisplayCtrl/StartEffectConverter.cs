/*
 * Gives each effect id from 0 to 19 a display name from Resources and an icon, for property
 * editing and icon lookup. A static list, shared by all instances and by GetItemImage, is filled
 * by the first constructor to run, so a lookup made before any instance exists finds nothing.
 * ConvertTo and ConvertFrom find an entry from an id, a name or the entry itself and return the
 * entry, its id or its name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalleNia.Properties;
using System.Drawing;
using System.Globalization;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public class StartEffectConverter : TypeConverter
    {
        /// <summary>
        /// Entry pairing an id with its display text and an icon.
        /// </summary>
        protected class TEffectItem
        {
            public int id;
            public string name;
            public Image icon;
        }

        /// <summary>
        /// Shared by every instance and kept for the rest of the process once filled.
        /// </summary>
        private static List<TEffectItem> _list = new List<TEffectItem>();

        public StartEffectConverter()
            : base()
        {
            // The second and every later construction return here, so each entry is added once.
            if (_list.Count > 0)     // na primernosti zalezi. kedze je to v konstruktore, tak zdufam, ze to spravi raz za program
                return;


            // Each id matches its position in the list.
            TEffectItem item = new TEffectItem();
            item.id = 0;
            item.name = Resources.objEffectNone;
            item.icon = Resources.icon_trans_none;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 1;
            item.name = Resources.objEffectFade;
            item.icon = Resources.icon_trans_fade;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 2;
            item.name = Resources.objEffectBoing;
            item.icon = Resources.icon_trans_boing;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 3;
            item.name = Resources.objEffect3DLetterFade;
            item.icon = Resources.icon_trans_charfade;
            _list.Add(item);

            // Id 4 uses objEffect3DLetterShow where the end-effect list uses
            // objEffect3DLetterHide; ids 3 and 4 share one icon.
            item = new TEffectItem();
            item.id = 4;
            item.name = Resources.objEffect3DLetterShow;
            item.icon = Resources.icon_trans_charfade;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 5;
            item.name = Resources.objEffect3DSparks;
            item.icon = Resources.icon_trans_sparks;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 6;
            item.name = Resources.objEffect3DTorch;
            item.icon = Resources.icon_trans_fire;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 7;
            item.name = Resources.objEffect3DParticle;
            item.icon = Resources.icon_trans_stars;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 8;
            item.name = Resources.objEffect3DTurnAndZoom;
            item.icon = Resources.icon_trans_charcol;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 9;
            item.name = Resources.ObjEffectCharSpacingBoing;
            item.icon = Resources.icon_trans_charcol;
            _list.Add(item);

            // Ids 10 to 13 use the four "from" icons, and ids 14 to 17 repeat those icons in the
            // same order under different names.
            item = new TEffectItem();
            item.id = 10;
            item.name = Resources.ObjEffectFromLeft;
            item.icon = Resources.icon_trans_fromleft;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 11;
            item.name = Resources.ObjEffectFromRight;
            item.icon = Resources.icon_trans_fromright;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 12;
            item.name = Resources.ObjEffectFromTop;
            item.icon = Resources.icon_trans_fromtop;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 13;
            item.name = Resources.ObjEffectFromBottom;
            item.icon = Resources.icon_trans_frombottom;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 14;
            item.name = Resources.ObjEffectFromLeft2;
            item.icon = Resources.icon_trans_fromleft;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 15;
            item.name = Resources.ObjEffectFromRight2;
            item.icon = Resources.icon_trans_fromright;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 16;
            item.name = Resources.ObjEffectFromTop2;
            item.icon = Resources.icon_trans_fromtop;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 17;
            item.name = Resources.ObjEffectFromBottom2;
            item.icon = Resources.icon_trans_frombottom;
            _list.Add(item);

            // Ids 18 and 19 share the rotate icon, so the icon alone cannot distinguish them.
            item = new TEffectItem();
            item.id = 18;
            item.name = Resources.ObjEffectRotation2;
            item.icon = Resources.icon_trans_rotate;
            _list.Add(item);

            item = new TEffectItem();
            item.id = 19;
            item.name = Resources.ObjEffectRotation;
            item.icon = Resources.icon_trans_rotate;
            _list.Add(item);
        }

        /// <summary>
        /// Scans in list order. An unknown id such as 20, or an empty list, gives null. For
        /// example, id 12 returns Resources.icon_trans_fromtop.
        /// </summary>
        public static Image GetItemImage(int id)     //vrati image pre zadany id
        {
            foreach (TEffectItem item in _list)
            {
                if (item.id == id)
                    return item.icon;
            }
            return null;
        }

        #region TypeConverter members

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        /// Together with GetStandardValuesSupported returning true, this limits an editor's choices
        /// to the standard values.
        /// </summary>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return null;
        }

        /// <summary>
        /// The type of value picks the lookup: an int by id, a string by name text, and a
        /// TEffectItem taken as is. Each loop runs to the end and keeps the last match. For
        /// example, value 10 with destType int returns 10, and with destType string returns the
        /// text of Resources.ObjEffectFromLeft.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destType)
        {
            TEffectItem item = null;
            if (value.GetType() == typeof(int))
            {
                int id = (int)value;
                foreach (TEffectItem i in _list)
                {
                    if (i.id == id)
                        item = i;
                }
            }
            if (value.GetType() == typeof(string))
            {
                string name = (string)value;
                foreach (TEffectItem i in _list)
                {
                    if (i.name == name)
                        item = i;
                }
            }
            if (value.GetType() == typeof(TEffectItem))
                item = (TEffectItem)value;

            // Destination types other than the three listed return null.
            if (destType == typeof(TEffectItem))
                return item;
            else if (destType == typeof(int))
                return item.id;
            else if (destType == typeof(string))
                return item.name;
            else
                return null;
        }

        /// <summary>
        /// Same lookup as ConvertTo, but the result is the entry's id as an int. For example, the
        /// text of Resources.ObjEffectRotation converts to 19.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            TEffectItem item = null;
            if (value.GetType() == typeof(int))
            {
                int id = (int)value;
                foreach (TEffectItem i in _list)
                {
                    if (i.id == id)
                        item = i;
                }
            }
            if (value.GetType() == typeof(string))
            {
                string name = (string)value;
                foreach (TEffectItem i in _list)
                {
                    if (i.name == name)
                        item = i;
                }
            }
            if (value.GetType() == typeof(TEffectItem))
                item = (TEffectItem)value;


            return item.id;
        }

        /// <summary>
        /// Only int, TEffectItem and string are reported as convertible targets.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(int) || destType == typeof(TEffectItem) || destType == typeof(string))
                return true;
            else
                return false;
        }

        /// <summary>
        /// These source types match the three that ConvertFrom looks up.
        /// </summary>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            if (srcType == typeof(int) || srcType == typeof(TEffectItem) || srcType == typeof(string))
                return true;
            else
                return false;
        }
        #endregion
    }
}
