/*
 * Drives the banner slot. An Amazon 320x50 banner view is requested first. Then a MAX banner is
 * created at the top left, at screen width, adaptive and with a transparent background. Show and
 * hide both do nothing when no-ads is owned or AdsManager reports the banner not ready.
 * Paid-revenue callbacks go to TrackAdRevenue, which reports to the Facebook SDK and, when
 * LionSdkService.IsSdk() holds, also to LionAnalytics.
 */
using AmazonAds;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Banner : MonoBehaviour
{
	private const string BannerAdUnitId = "YOUR_BANNER_AD_UNIT_ID";

	private const string BannerAdUnitId_Amazon = "YOUR_AMAZON_BANNER_SLOT_ID";

	public void InitializeBannerAds()
	{
		BannerView bannerView = new BannerView(Banner.BannerAdUnitId_Amazon, 320, 50);
		bannerView.OnAdLoadedCallback(this.OnAmazonBannerLoaded);
		bannerView.OnAdFailedCallback(this.OnAmazonBannerFailed);
		bannerView.LoadAd(new AdTargetingOptions());
		this.CreateMaxBannerAd();
	}

	private void CreateMaxBannerAd()
	{
		MaxSdk.CreateBanner(Banner.BannerAdUnitId, MaxSdkBase.BannerPosition.TopLeft);
		MaxSdk.SetBannerWidth(Banner.BannerAdUnitId, DeviceDetail.ScreenWidth);
		MaxSdk.SetBannerExtraParameter(Banner.BannerAdUnitId, "adaptive_banner", "true");
		MaxSdk.SetBannerBackgroundColor(Banner.BannerAdUnitId, new Color(0f, 0f, 0f, 0f));
		MaxSdkCallbacks.Banner.OnAdLoadedEvent += this.OnBannerAdLoadedEvent;
		MaxSdkCallbacks.Banner.OnAdLoadFailedEvent += this.OnBannerAdFailedEvent;
		MaxSdkCallbacks.Banner.OnAdClickedEvent += this.OnBannerAdClickedEvent;
		MaxSdkCallbacks.Banner.OnAdRevenuePaidEvent += this.OnBannerAdRevenuePaidEvent;
		// Hidden right after creation so the banner does not appear until ShowBanner. This only
		// takes effect if CanShowBanner already reports ready at this point.
		this.HideBanner();
	}

	public void ShowBanner()
	{
		// Both ShowBanner and HideBanner are skipped entirely after a no-ads purchase, and also
		// whenever the banner unit is not reported ready.
		if (AdsManager.Instance.IsNoAdsBought())
		{
			return;
		}
		if (AdsManager.Instance.CanShowBanner())
		{
			MaxSdk.ShowBanner(Banner.BannerAdUnitId);
		}
	}

	public void HideBanner()
	{
		if (AdsManager.Instance.IsNoAdsBought())
		{
			return;
		}
		if (AdsManager.Instance.CanShowBanner())
		{
			MaxSdk.HideBanner(Banner.BannerAdUnitId);
		}
	}

	private void OnBannerAdLoadedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
	{
	}

	private void OnBannerAdFailedEvent(string adUnitId, MaxSdkBase.ErrorInfo errorInfo)
	{
	}

	private void OnBannerAdClickedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
	{
	}

	private void OnBannerAdRevenuePaidEvent(string adUnitId, MaxSdkBase.AdInfo impressionData)
	{
		this.TrackAdRevenue(impressionData);
	}

	private void TrackAdRevenue(MaxSdkBase.AdInfo adInfo)
	{
		double num = adInfo.Revenue;
		string networkName = adInfo.NetworkName;
		string adUnitIdentifier = adInfo.AdUnitIdentifier;
		string adFormat = adInfo.AdFormat;
		Dictionary<string, object> hashtable = new Dictionary<string, object>();
		hashtable["adPlatform"] = "AppLovin";
		hashtable["adSource"] = networkName;
		hashtable["adUnitName"] = adUnitIdentifier;
		hashtable["adFormat"] = adFormat;
		// Revenue is narrowed from double to float because LogAppEvent takes a float value to sum.
		// The dictionary supplies the network, unit and format as event parameters.
		FB.LogAppEvent("AppLovin_AdRevenue", (float)num, hashtable);
		// The Facebook event above is logged on every call; the LionAnalytics report follows only
		// when IsSdk() is true.
		if (!LionSdkService.IsSdk())
		{
			return;
		}
		AdRevenueItem adRevenue = new AdRevenueItem("AppLovin", num);
		LionAnalytics.TrackAdRevenue(adRevenue);
	}

	private void OnAmazonBannerLoaded(AdResponse adResponse)
	{
		UnityEngine.Debug.Log("AMAZON: Banner Ad Loaded");
	}

	private void OnAmazonBannerFailed(AdError adError)
	{
		UnityEngine.Debug.Log("AMAZON: Banner Ad Failed To Load: " + adError.GetMessage());
	}
}
