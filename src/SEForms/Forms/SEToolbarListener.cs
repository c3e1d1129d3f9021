namespace SEForms.Forms
{
    /// <summary>
    /// Told the id of each toolbar button clicked (SEToolbar.AddListener).
    /// </summary>
    public interface SEToolbarListener
    {
        void OnToolbarClick(string id);
    }
}
