namespace SEForms.Clipboard
{
    /// <summary>
    /// One item on the clipboard or in a drag: its kind and its data (an object ID or a file name,
    /// empty for a new object of that kind).
    /// </summary>
    public class SEClipboardItem
    {
        public SEClipboardType _type;
        public string _data;

        /// <summary>
        /// The object type code the slide view's listeners expect for this kind.
        /// </summary>
        public static int ConvertToInt(SEClipboardType type)
        {
            return (int)type;
        }
    }
}
