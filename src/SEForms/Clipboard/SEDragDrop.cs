using System.Collections.Generic;
using System.Windows.Forms;

namespace SEForms.Clipboard
{
    /// <summary>
    /// The items of the drop being delivered. A custom view fills it from the dropped data just
    /// before its OnDragDrop runs and empties it afterwards.
    /// </summary>
    public static class SEDragDrop
    {
        private static readonly List<SEClipboardItem> _items = new List<SEClipboardItem>();

        public static bool IsEmpty()
        {
            return _items.Count == 0;
        }

        public static IEnumerable<SEClipboardItem> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// True for a toolkit drag (SEPanel.DoDragDrop), which carries one SEClipboardItem.
        /// </summary>
        internal static bool Accepts(IDataObject data)
        {
            return data.GetDataPresent(typeof(SEClipboardItem));
        }

        internal static void SetData(IDataObject data)
        {
            _items.Clear();
            if (Accepts(data))
                _items.Add((SEClipboardItem)data.GetData(typeof(SEClipboardItem)));
        }

        internal static void Clear()
        {
            _items.Clear();
        }
    }
}
