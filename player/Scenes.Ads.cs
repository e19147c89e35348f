// The ad objects: AdsManager with its rewarded, interstitial and banner parts, kept from the splash
// on into the game scene.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildAds()
        {
            GameObject ads = Create("AdsManager");
            ads.SetActive(false);
            AdsManager manager = ads.AddComponent<AdsManager>();
            SetField(manager, "rewarded", Create("Rewarded", ads.transform).AddComponent<Rewarded>());
            SetField(manager, "interstitial", Create("Interstitial", ads.transform).AddComponent<Interstitial>());
            SetField(manager, "banner", Create("Banner", ads.transform).AddComponent<Banner>());
            ads.SetActive(true);
        }
    }
}
