/*
 * Maps animation effects between an integer id, a localized display name and an icon, so a grid
 * property can store an id while the user sees and picks a name. Every effect lives in one static
 * list shared by all instances. The first constructor to run fills that list and later ones return
 * at once, so GetItemImage finds nothing until some instance has been created. ConvertTo and
 * ConvertFrom both resolve the incoming int, name or item to an entry of that list before
 * producing the requested form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using GalleNia.Tools;
using GalleNia;
using System.Windows.Forms;
using System.Drawing;

namespace GalleNia.tabs.main.SlideDisplayCtrl
{
    public class AnimEffectConverter : TypeConverter
    {
        protected bool _isStart;
        protected bool _isEnd;
        /// <summary>
        /// One entry of the effect table: id is what the property stores, name is what the grid
        /// displays and matches on, and icon is what GetItemImage returns.
        /// </summary>
        protected class TEffectItem
        {
            public int id;
            public string name;
            public Image icon;
        }

        /// <summary>
        /// Static, so the table is built once per process and is read by the static GetItemImage as
        /// well as by every converter instance.
        /// </summary>
        private static List<TEffectItem> _list = new List<TEffectItem>();

        public AnimEffectConverter()
        {
            // A non-empty list means an earlier instance already added all sixteen entries;
            // without this check each new converter would append duplicates.
            if (_list.Count > 0)
                return;
            // Ids run from 0 to 15 in insertion order, so each id equals its list index, although
            // the lookups below search by id rather than by index.
            TEffectItem item = new TEffectItem();
            item.id = 0;
            item.name = Properties.Resources.AnimEffectItemNone;
            item.icon = Properties.Resources.icon_trans_none;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 1;
            item.name = Properties.Resources.AnimEffectItemSinus;
            item.icon = Properties.Resources.icon_anim_sinus;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 2;
            item.name = Properties.Resources.AnimEffectItemRotationY;
            item.icon = Properties.Resources.icon_anim_roty;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 3;
            item.name = Properties.Resources.AnimEffectItemRotationX;
            item.icon = Properties.Resources.icon_anim_rotx;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 4;
            item.name = Properties.Resources.AnimEffectItemRotationZ;
            item.icon = Properties.Resources.icon_anim_rotz;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 5;
            item.name = Properties.Resources.AnimEffectItemRotationAll;
            item.icon = Properties.Resources.icon_anim_rotxyz;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 6;
            item.name = Properties.Resources.AnimEffectItemTurnLetter;
            item.icon = Properties.Resources.icon_anim_turnletter;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 7;
            item.name = Properties.Resources.AnimEffectItemZoomLetter;
            item.icon = Properties.Resources.icon_anim_zoomletter;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 8;
            item.name = Properties.Resources.AnimEffectItemComplex1;
            item.icon = Properties.Resources.icon_anim_turnzoomletter;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 9;
            item.name = Properties.Resources.AnimEffectItemSinRotate;
            item.icon = Properties.Resources.icon_trans_rotate;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 10;
            item.name = Properties.Resources.AnimEffectItemBlink;
            item.icon = Properties.Resources.icon_anim_blink;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 11;
            item.name = Properties.Resources.AnimEffectItemShake;
            item.icon = Properties.Resources.icon_anim_shake;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 12;
            item.name = Properties.Resources.AnimEffectItemMusicVolume;
            item.icon = Properties.Resources.icon_anim_musvolume;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 13;
            item.name = Properties.Resources.AnimEffectItemMusicBass;
            item.icon = Properties.Resources.icon_anim_musbass;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 14;
            item.name = Properties.Resources.AnimEffectItemMusicMedium;
            item.icon = Properties.Resources.icon_anim_musicmedium;
            _list.Add(item);
            item = new TEffectItem();
            item.id = 15;
            item.name = Properties.Resources.AnimEffectItemMusicTreble;
            item.icon = Properties.Resources.icon_anim_mustreble;
            _list.Add(item);
        }

        /// <summary>
        /// Linear search by id; returns null for an id that is not in the table, such as 16 or -1.
        /// </summary>
        public static Image GetItemImage(int id)
        {
            foreach (TEffectItem item in _list)
                if (item.id == id)
                    return item.icon;
            return null;
        }

        /// <summary>
        /// Standard values are reported as supported and exclusive, so the grid treats the property
        /// as a pick list rather than free text.
        /// </summary>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        public override TypeConverter.StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            return null;
        }

        /// <summary>
        /// First resolves value to an entry: by id for an int, by exact name for a string, or
        /// directly for an item. It then returns that entry, its id or its name depending on
        /// destType, and any other destType yields null. The loops do not stop at the first match,
        /// so if two entries shared a name the later one would win.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
           TEffectItem curItem = null;
           if (value.GetType() == typeof(int))
           {
               int id = (int)value;
               foreach (TEffectItem item in _list)
               {
                   if (item.id == id)
                       curItem = item;
               }
           }
           if (value.GetType() == typeof(string))
           {
               string name = (string)value;
               foreach (TEffectItem item in _list)
               {
                   if (item.name == name)
                       curItem = item;
               }
           }
           if (value.GetType() == typeof(TEffectItem))
           {
               curItem = (TEffectItem)value;
           }

           // For example, value 3 with destType string returns the AnimEffectItemRotationX
           // resource string.
           if (destType == typeof(TEffectItem))
           {
               return curItem;
           }
           if (destType == typeof(int))
           {
               return curItem.id;
           }
           if (destType == typeof(string))
           {
               return curItem.name;
           }
           return null;
        }

        /// <summary>
        /// Uses the same lookup as ConvertTo but always returns the id, so whatever the grid hands
        /// back, whether a picked name or an item, is stored as an int.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value)
        {
            TEffectItem curItem = null;
            if (value.GetType() == typeof(int))
            {
                int id = (int)value;
                foreach (TEffectItem item in _list)
                {
                    if (item.id == id)
                        curItem = item;
                }
            }
            if (value.GetType() == typeof(string))
            {
                string name = (string)value;
                foreach (TEffectItem item in _list)
                {
                    if (item.name == name)
                        curItem = item;
                }
            }
            if (value.GetType() == typeof(TEffectItem))
            {
                curItem = (TEffectItem)value;
            }
            return curItem.id;
        }

        /// <summary>
        /// Int32, the nested item type and string are the only types accepted in either direction,
        /// matching the three branches of the conversions.
        /// </summary>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if ((destType == typeof(Int32)) || (destType == typeof(TEffectItem)) || (destType == typeof(string)))
                return true;
            return false;
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type srcType)
        {
            if ((srcType == typeof(Int32)) || (srcType == typeof(TEffectItem)) || (srcType == typeof(string)))
                return true;
            return false;
        }
    }

}
