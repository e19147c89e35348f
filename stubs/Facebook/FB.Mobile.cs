// Stand-in for the Facebook SDK's mobile settings (Facebook.Unity.FB.Mobile): the advertiser
// tracking flag is kept.
namespace Facebook.Unity
{
    public static partial class FB
    {
        public static class Mobile
        {
            private static bool advertiserTracking;

            public static void SetAdvertiserTracking(bool enabled) { advertiserTracking = enabled; }
        }
    }
}
