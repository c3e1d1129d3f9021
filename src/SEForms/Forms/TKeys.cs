namespace SEForms.Forms
{
    /// <summary>
    /// Keys handed to SEForm.OnKeyDown when the form previews the keyboard (KeyPreview).
    /// </summary>
    public enum TKeys
    {
        PAGEUP,
        PAGEDOWN,
        DELETE
    }
}
