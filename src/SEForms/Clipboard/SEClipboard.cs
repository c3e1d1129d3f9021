using System.Collections.Generic;

namespace SEForms.Clipboard
{
    /// <summary>
    /// Copy and paste. Text goes to the system clipboard; copied objects are known only to this
    /// program, so they stay here, in the process.
    /// </summary>
    public static class SEClipboard
    {
        private static readonly List<SEClipboardItem> _items = new List<SEClipboardItem>();

        /// <summary>
        /// True when there is no object to paste.
        /// </summary>
        public static bool IsEmpty()
        {
            return _items.Count == 0;
        }

        public static IEnumerable<SEClipboardItem> Items
        {
            get { return _items; }
        }

        /// <summary>
        /// Puts the item on the clipboard in place of the items it held.
        /// </summary>
        public static void AddItem(SEClipboardItem item)
        {
            _items.Clear();
            _items.Add(item);
        }

        /// <summary>
        /// Puts the text on the system clipboard, where it stays after the program ends.
        /// </summary>
        public static void AddText(string text)
        {
            System.Windows.Forms.Clipboard.SetDataObject(text, true);
        }
    }
}
