using GalleNia.Tools;

namespace GalleNia
{
    /// <summary>
    /// The online subscription. This edition has none.
    /// </summary>
    public static class SESubscription
    {
        /// <summary>
        /// Always false: no subscription is in force.
        /// </summary>
        public static bool IsSubscriptionOK()
        {
            return false;
        }

        /// <summary>
        /// Page of the user's account, from the "SubscriptionAccountURL" setting.
        /// </summary>
        public static string AccountURL
        {
            get { return Registry.GetString("SubscriptionAccountURL", "http://127.0.0.1/selrafen/account"); }
        }
    }
}
