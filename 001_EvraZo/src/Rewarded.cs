/*
 * Keeps a rewarded ad loaded and passes each MAX rewarded callback on to the matching UnityEvent
 * on AdsManager. Unlike interstitials, loads ignore the no-ads purchase. A load failure, display
 * failure or dismissal reloads at once, with no delay. ShowRewardedAd applies the same first-call
 * start-up window as interstitials but never defers the ad: a blocked first call only logs a
 * capping event and nothing is shown. Paid revenue is reported to the Facebook SDK and, when
 * LionSdkService.IsSdk() holds, to LionAnalytics.
 */
using AmazonAds;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Rewarded : MonoBehaviour
{
	private const string RewardedAdUnitId = "YOUR_REWARDED_AD_UNIT_ID";

	private const string RewardedAdUnitId_Amazon = "YOUR_AMAZON_REWARDED_SLOT_ID";

	private int rewardedRetryAttempt;

	/// <summary>
	/// Stays true until the first ShowRewardedAd call; only that call can be refused by the
	/// start-up window.
	/// </summary>
	private bool IsFirstLoad;

	public void InitializeRewardedAds()
	{
		this.LoadRewardedAd();
		this.IsFirstLoad = true;
		MaxSdkCallbacks.Rewarded.OnAdLoadedEvent += this.OnRewardedAdLoadedEvent;
		MaxSdkCallbacks.Rewarded.OnAdLoadFailedEvent += this.OnRewardedAdFailedEvent;
		MaxSdkCallbacks.Rewarded.OnAdDisplayFailedEvent += this.OnRewardedAdFailedToDisplayEvent;
		MaxSdkCallbacks.Rewarded.OnAdDisplayedEvent += this.OnRewardedAdDisplayedEvent;
		MaxSdkCallbacks.Rewarded.OnAdClickedEvent += this.OnRewardedAdClickedEvent;
		MaxSdkCallbacks.Rewarded.OnAdHiddenEvent += this.OnRewardedAdDismissedEvent;
		MaxSdkCallbacks.Rewarded.OnAdReceivedRewardEvent += this.OnRewardedAdReceivedRewardEvent;
		MaxSdkCallbacks.Rewarded.OnAdRevenuePaidEvent += this.OnRewardedAdRevenuePaidEvent;
	}

	public void LoadRewardedAd()
	{
		// Skips when a unit is already ready, which also keeps the reload calls in the callbacks
		// from requesting a second ad.
		if (this.IsRewardedReady())
		{
			return;
		}
		new AdLoader.Builder(Rewarded.RewardedAdUnitId_Amazon).Build().LoadAd(new AdTargetingOptions());
		// The Amazon slot is requested on every pass that gets this far; the MAX unit is loaded
		// only once AdsManager reports initialization.
		if (!AdsManager.Instance.IsMaxInitialized)
		{
			return;
		}
		MaxSdk.LoadRewardedAd(Rewarded.RewardedAdUnitId);
	}

	public void ShowRewardedAd(string placementName)
	{
		float T = 15f;
		// Example: a first call at 30 s leaves 60 − 30 = 30 s, which is above 15, so it takes the
		// else branch and nothing is shown. A first call at 50 s, or any later call, shows the ad
		// if MAX is initialized and the unit is ready.
		if (!this.IsFirstLoad || 60f - Time.realtimeSinceStartup <= T)
		{
			if (AdsManager.Instance.IsMaxInitialized)
			{
				if (MaxSdk.IsRewardedAdReady(Rewarded.RewardedAdUnitId))
				{
					MaxSdk.ShowRewardedAd(Rewarded.RewardedAdUnitId, placementName);
				}
			}
		}
		else
		{
			// Unlike Interstitial, no deferred show is scheduled; the request ends after the
			// capping event.
			FirebaseEvents.RAd_Capping();
		}
		// A reload is requested whether or not an ad was shown.
		this.LoadRewardedAd();
		this.IsFirstLoad = false;
	}

	public bool IsRewardedReady()
	{
		bool result = MaxSdk.IsRewardedAdReady(Rewarded.RewardedAdUnitId);
		if (!AdsManager.Instance.IsMaxInitialized)
		{
			result = MaxSdk.IsRewardedAdReady("YOUR_REWARDED_AD_UNIT_ID_ALT");
		}
		return result;
	}

	private void OnRewardedAdLoadedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
	{
		UnityEngine.Debug.Log("OnRewardedAdLoadedEvent " + ((adInfo != null) ? adInfo.ToString() : null));
		UnityEvent onRewardedLoaded = AdsManager.Instance.OnRewardedLoaded;
		if (onRewardedLoaded != null)
		{
			onRewardedLoaded.Invoke();
		}
	}

	private void OnRewardedAdFailedEvent(string adUnitId, MaxSdkBase.ErrorInfo errorInfo)
	{
		string text = "OnRewardedAdFailedEvent: " + adUnitId + ", errorInfo: ";
		UnityEngine.Debug.Log(text + ((errorInfo != null) ? errorInfo.ToString() : null));
		// Reloads immediately with no backoff, so repeated failures request a new ad as soon as
		// each one is reported.
		this.LoadRewardedAd();
		UnityEvent onRewardedLoadFailed = AdsManager.Instance.OnRewardedLoadFailed;
		if (onRewardedLoadFailed != null)
		{
			onRewardedLoadFailed.Invoke();
		}
	}

	private void OnRewardedAdFailedToDisplayEvent(string adUnitId, MaxSdkBase.ErrorInfo errorInfo, MaxSdkBase.AdInfo adInfo)
	{
		string text = "OnRewardedAdFailedToDisplayEvent: ";
		UnityEngine.Debug.Log(text + ((errorInfo != null) ? errorInfo.ToString() : null));
		this.LoadRewardedAd();
		UnityEvent onRewardedDisplayFailed = AdsManager.Instance.OnRewardedDisplayFailed;
		if (onRewardedDisplayFailed != null)
		{
			onRewardedDisplayFailed.Invoke();
		}
	}

	private void OnRewardedAdDisplayedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
	{
		UnityEngine.Debug.Log("OnInterstitialDisplayedEvent");
		// Passes false here, where Interstitial's display handler passes true.
		AdsManager.Instance.CountAdShow(false);
		UnityEvent onRewardedDisplayed = AdsManager.Instance.OnRewardedDisplayed;
		if (onRewardedDisplayed != null)
		{
			onRewardedDisplayed.Invoke();
		}
	}

	private void OnRewardedAdClickedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
	{
		UnityEngine.Debug.Log("OnRewardedAdClickedEvent");
		UnityEvent onRewardedClicked = AdsManager.Instance.OnRewardedClicked;
		if (onRewardedClicked != null)
		{
			onRewardedClicked.Invoke();
		}
	}

	private void OnRewardedAdDismissedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
	{
		// The reload starts before listeners run, so the next ad may already be loading when
		// OnRewardedDismissed fires.
		this.LoadRewardedAd();
		UnityEvent onRewardedDismissed = AdsManager.Instance.OnRewardedDismissed;
		if (onRewardedDismissed != null)
		{
			onRewardedDismissed.Invoke();
		}
	}

	private void OnRewardedAdReceivedRewardEvent(string adUnitId, MaxSdkBase.Reward reward, MaxSdkBase.AdInfo adInfo)
	{
		UnityEngine.Debug.Log("OnRewardedAdReceivedRewardEvent");
		// The MAX reward value is not passed on; listeners receive only the bare event.
		UnityEvent onRewardedReceivedReward = AdsManager.Instance.OnRewardedReceivedReward;
		if (onRewardedReceivedReward != null)
		{
			onRewardedReceivedReward.Invoke();
		}
	}

	private void OnRewardedAdRevenuePaidEvent(string adUnitId, MaxSdkBase.AdInfo impressionData)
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
		// Same reporting as Banner and Interstitial: revenue is narrowed to float for the Facebook
		// event, then LionAnalytics is called only when IsSdk() is true.
		FB.LogAppEvent("AppLovin_AdRevenue", (float)num, hashtable);
		if (!LionSdkService.IsSdk())
		{
			return;
		}
		AdRevenueItem adRevenue = new AdRevenueItem("AppLovin", num);
		LionAnalytics.TrackAdRevenue(adRevenue);
	}
}
