// Stand-in for the AppLovin MAX SDK (MaxSdk, MaxSdkBase, MaxSdkCallbacks): there is no ad network,
// so an ad loads at once and reports loaded; showing a loaded ad reports displayed and its revenue
// paid, then (rewarded) the reward, then hidden; showing one that is not loaded reports a failed
// display. Banners are created (and so loaded), shown (one impression, its revenue paid) and hidden,
// each show or hide printing one line. InitializeSdk
// starts the SDK as a new run of the game does: the ads and ad callbacks of an earlier start are
// dropped.
using System;
using System.Collections.Generic;
using UnityEngine;

public class MaxSdkBase
{
    public enum BannerPosition { TopLeft, TopCenter, TopRight, Centered, CenterLeft, CenterRight, BottomLeft, BottomCenter, BottomRight }

    public class SdkConfiguration
    {
        public bool IsSuccessfullyInitialized;
    }

    public class AdInfo
    {
        public string AdUnitIdentifier;
        public string AdFormat;
        public string NetworkName;
        public string Placement;
        public double Revenue;

        public override string ToString()
        {
            return "[AdInfo adUnitIdentifier: " + AdUnitIdentifier + ", adFormat: " + AdFormat + ", networkName: " + NetworkName + ", placement: " + Placement + "]";
        }
    }

    public class ErrorInfo
    {
        public int Code;
        public string Message;

        public override string ToString()
        {
            return "[ErrorInfo code: " + Code + ", message: " + Message + "]";
        }
    }

    public class Reward
    {
        public string Label;
        public int Amount;
    }
}

public class MaxSdk : MaxSdkBase
{
    private static readonly HashSet<string> loadedAds = new HashSet<string>();
    private static readonly Dictionary<string, bool> banners = new Dictionary<string, bool>();
    private static string sdkKey;

    public static void SetSdkKey(string key)
    {
        sdkKey = key;
    }

    public static void InitializeSdk()
    {
        loadedAds.Clear();
        banners.Clear();
        MaxSdkCallbacks.Rewarded.Clear();
        MaxSdkCallbacks.Interstitial.Clear();
        MaxSdkCallbacks.Banner.Clear();
        Action<SdkConfiguration> initialized = MaxSdkCallbacks.OnSdkInitializedEvent;
        MaxSdkCallbacks.OnSdkInitializedEvent = null;
        initialized?.Invoke(new SdkConfiguration { IsSuccessfullyInitialized = true });
    }

    public static void ShowMediationDebugger()
    {
        Debug.Log("MAX mediation debugger: sdk key " + sdkKey);
    }

    private static AdInfo Info(string adUnitId, string format, string placement)
    {
        return new AdInfo { AdUnitIdentifier = adUnitId, AdFormat = format, NetworkName = "AppLovin", Placement = placement };
    }

    public static bool IsRewardedAdReady(string adUnitId) { return loadedAds.Contains(adUnitId); }

    public static void LoadRewardedAd(string adUnitId)
    {
        loadedAds.Add(adUnitId);
        MaxSdkCallbacks.Rewarded.OnAdLoadedEvent?.Invoke(adUnitId, Info(adUnitId, "REWARDED", null));
    }

    public static void ShowRewardedAd(string adUnitId, string placement = null)
    {
        AdInfo info = Info(adUnitId, "REWARDED", placement);
        if (!loadedAds.Remove(adUnitId))
        {
            MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent?.Invoke(adUnitId, new ErrorInfo { Code = -24, Message = "Ad not ready" }, info);
            return;
        }
        MaxSdkCallbacks.Rewarded.OnAdDisplayedEvent?.Invoke(adUnitId, info);
        MaxSdkCallbacks.Rewarded.OnAdRevenuePaidEvent?.Invoke(adUnitId, info);
        MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent?.Invoke(adUnitId, new Reward { Label = "", Amount = 0 }, info);
        MaxSdkCallbacks.Rewarded.OnAdHiddenEvent?.Invoke(adUnitId, info);
    }

    public static bool IsInterstitialReady(string adUnitId) { return loadedAds.Contains(adUnitId); }

    public static void LoadInterstitial(string adUnitId)
    {
        loadedAds.Add(adUnitId);
        MaxSdkCallbacks.Interstitial.OnAdLoadedEvent?.Invoke(adUnitId, Info(adUnitId, "INTER", null));
    }

    public static void ShowInterstitial(string adUnitId, string placement = null)
    {
        AdInfo info = Info(adUnitId, "INTER", placement);
        if (!loadedAds.Remove(adUnitId))
        {
            MaxSdkCallbacks.Interstitial.OnAdDisplayFailedEvent?.Invoke(adUnitId, new ErrorInfo { Code = -24, Message = "Ad not ready" }, info);
            return;
        }
        MaxSdkCallbacks.Interstitial.OnAdDisplayedEvent?.Invoke(adUnitId, info);
        MaxSdkCallbacks.Interstitial.OnAdRevenuePaidEvent?.Invoke(adUnitId, info);
        MaxSdkCallbacks.Interstitial.OnAdHiddenEvent?.Invoke(adUnitId, info);
    }

    public static void CreateBanner(string adUnitId, BannerPosition position)
    {
        banners[adUnitId] = false;
        MaxSdkCallbacks.Banner.OnAdLoadedEvent?.Invoke(adUnitId, Info(adUnitId, "BANNER", null));
    }

    public static bool IsBannerReady(string adUnitId) { return banners.ContainsKey(adUnitId); }

    public static void SetBannerWidth(string adUnitId, float width) { }

    public static void SetBannerExtraParameter(string adUnitId, string key, string value) { }

    public static void SetBannerBackgroundColor(string adUnitId, Color color) { }

    public static void ShowBanner(string adUnitId)
    {
        if (banners.ContainsKey(adUnitId)) banners[adUnitId] = true;
        Debug.Log("MAX banner shown: " + adUnitId);
        if (banners.ContainsKey(adUnitId)) MaxSdkCallbacks.Banner.OnAdRevenuePaidEvent?.Invoke(adUnitId, Info(adUnitId, "BANNER", null));
    }

    public static void HideBanner(string adUnitId)
    {
        if (banners.ContainsKey(adUnitId)) banners[adUnitId] = false;
        Debug.Log("MAX banner hidden: " + adUnitId);
    }
}

public static class MaxSdkCallbacks
{
    public static Action<MaxSdkBase.SdkConfiguration> OnSdkInitializedEvent;

    public static class Rewarded
    {
        public static Action<string, MaxSdkBase.AdInfo> OnAdLoadedEvent;
        public static Action<string, MaxSdkBase.ErrorInfo> OnAdLoadFailedEvent;
        public static Action<string, MaxSdkBase.ErrorInfo, MaxSdkBase.AdInfo> OnAdDisplayFailedEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdDisplayedEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdClickedEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdHiddenEvent;
        public static Action<string, MaxSdkBase.Reward, MaxSdkBase.AdInfo> OnAdReceivedRewardEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdRevenuePaidEvent;

        internal static void Clear()
        {
            OnAdLoadedEvent = null; OnAdLoadFailedEvent = null; OnAdDisplayFailedEvent = null; OnAdDisplayedEvent = null;
            OnAdClickedEvent = null; OnAdHiddenEvent = null; OnAdReceivedRewardEvent = null; OnAdRevenuePaidEvent = null;
        }
    }

    public static class Interstitial
    {
        public static Action<string, MaxSdkBase.AdInfo> OnAdLoadedEvent;
        public static Action<string, MaxSdkBase.ErrorInfo> OnAdLoadFailedEvent;
        public static Action<string, MaxSdkBase.ErrorInfo, MaxSdkBase.AdInfo> OnAdDisplayFailedEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdDisplayedEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdClickedEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdHiddenEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdRevenuePaidEvent;

        internal static void Clear()
        {
            OnAdLoadedEvent = null; OnAdLoadFailedEvent = null; OnAdDisplayFailedEvent = null; OnAdDisplayedEvent = null;
            OnAdClickedEvent = null; OnAdHiddenEvent = null; OnAdRevenuePaidEvent = null;
        }
    }

    public static class Banner
    {
        public static Action<string, MaxSdkBase.AdInfo> OnAdLoadedEvent;
        public static Action<string, MaxSdkBase.ErrorInfo> OnAdLoadFailedEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdClickedEvent;
        public static Action<string, MaxSdkBase.AdInfo> OnAdRevenuePaidEvent;

        internal static void Clear()
        {
            OnAdLoadedEvent = null; OnAdLoadFailedEvent = null; OnAdClickedEvent = null; OnAdRevenuePaidEvent = null;
        }
    }
}
