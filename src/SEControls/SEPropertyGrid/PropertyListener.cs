/*
 * Single-method callback contract whose implementers receive OnDisplay with no arguments.
 */
namespace GalleNia.SEControls.SEPropertyGrid
{
    public interface PropertyListener
    {
        void OnDisplay();
    }

}
