namespace SEForms.Clipboard
{
    /// <summary>
    /// What a clipboard or drag item holds. The values are the object type codes that the slide
    /// view hands to its listeners (SESlideView.OnDragDropAdd).
    /// </summary>
    public enum SEClipboardType
    {
        /// <summary>A copy of an existing object; the data is its ID.</summary>
        OBJECT = 0,
        /// <summary>A picture; the data is its file name.</summary>
        IMAGE = 1,
        /// <summary>A movie; the data is its file name.</summary>
        MOVIE = 2,
        TEXT2D = 3,
        TEXT3D = 4,
        CUBE = 5
    }
}
