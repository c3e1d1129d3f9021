/*
 * Callback contract for code that is told when an SEObject's attributes change.
 */
namespace GalleNia.DataHandling
{
    public interface SEObjectListener
    {
        void OnAttributeChange(SEObject obj);
    }
}
