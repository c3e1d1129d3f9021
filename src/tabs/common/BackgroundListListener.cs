/*
 * Callbacks for a background list: selection, customizing, saving a template and deleting one by
 * file name.
 */
namespace GalleNia.tabs.common
{
    public interface BackgroundListListener
    {
        void OnSelection();
        void OnCustomize();
        void OnSaveTemplate();
        void OnDeleteTemplate(string bgFilename);
    }
}
