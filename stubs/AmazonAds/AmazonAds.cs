// Stand-in for the Amazon Publisher Services ads SDK (AmazonAds): the SDK starts with its app key;
// there is no ad network, so a request loads at once and a banner reports loaded to its callback.
using System;

namespace AmazonAds
{
    public static class Amazon
    {
        private static string appKey;

        public static void Initialize(string key) { appKey = key; }
    }

    public class AdTargetingOptions
    {
    }

    public class AdResponse
    {
        public readonly string SlotId;

        public AdResponse(string slotId) { SlotId = slotId; }
    }

    public class AdError
    {
        private readonly string message;

        public AdError(string message) { this.message = message; }

        public string GetMessage() { return message; }
    }

    public class AdLoader
    {
        private readonly string slotId;

        private AdLoader(string slotId) { this.slotId = slotId; }

        private bool loaded;

        public void LoadAd(AdTargetingOptions options)
        {
            loaded = true;
        }

        public class Builder
        {
            private readonly string slotId;

            public Builder(string slotId) { this.slotId = slotId; }

            public AdLoader Build() { return new AdLoader(slotId); }
        }
    }

    public class BannerView
    {
        private readonly string slotId;
        private Action<AdResponse> onLoaded;
        private Action<AdError> onFailed;

        public BannerView(string slotId, int width, int height) { this.slotId = slotId; }

        public void OnAdLoadedCallback(Action<AdResponse> callback) { onLoaded = callback; }

        public void OnAdFailedCallback(Action<AdError> callback) { onFailed = callback; }

        public void LoadAd(AdTargetingOptions options)
        {
            onLoaded?.Invoke(new AdResponse(slotId));
        }
    }
}
