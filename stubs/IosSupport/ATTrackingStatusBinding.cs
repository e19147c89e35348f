// Stand-in for Unity's iOS 14 Advertising Support (Unity.Advertisement.IosSupport): the tracking
// permission is asked and granted at once.
using System;

namespace Unity.Advertisement.IosSupport
{
    public static class ATTrackingStatusBinding
    {
        public enum AuthorizationTrackingStatus { NOT_DETERMINED, RESTRICTED, DENIED, AUTHORIZED }
        private static AuthorizationTrackingStatus status;
        public static AuthorizationTrackingStatus GetAuthorizationTrackingStatus() { return status; }
        public static void RequestAuthorizationTracking()
        {
            status = AuthorizationTrackingStatus.AUTHORIZED;
            Console.WriteLine("[att] tracking authorized");
        }
    }
}
