namespace GalleNia.Utils
{
    /// <summary>
    /// The licence. This build is the unregistered edition: the demo limits and Pro gates stay.
    /// </summary>
    public static class SESerial
    {
        public static bool isPro()
        {
            return false;
        }
    }
}
