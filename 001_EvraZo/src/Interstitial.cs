/*
 * Keeps an interstitial loaded and shows it under a start-up cap. Each load requests an Amazon ad,
 * and also a MAX interstitial once AdsManager reports MAX initialized. Failed loads retry after a
 * growing delay, while display failures and dismissals reload at once. A first ShowInterstitial
 * call made less than 45 seconds after startup is deferred until the 60-second mark; later calls
 * show immediately if the unit is ready. Results flow on to AdsManager's UnityEvents, the game
 * event system and revenue analytics.
 */
using AmazonAds;
using DG.Tweening;
using Facebook.Unity;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class Interstitial : MonoBehaviour
{
	private const string InterstitialAdUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";

	private const string InterstitialAdUnitId_Amazon = "YOUR_AMAZON_INTERSTITIAL_SLOT_ID";

	/// <summary>
	/// Counts load failures since the last dismissal. It drives the backoff in
	/// OnInterstitialFailedEvent and is reset to 0 in CheckAndRestartGame.
	/// </summary>
	private int interstitialRetryAttempt;

	/// <summary>
	/// Stays true until the first ShowInterstitial call; only that call is subject to the start-up
	/// cap.
	/// </summary>
	private bool IsFirstLoad;

	public void InitializeInterstitialAds()
	{
		this.LoadInterstitial();
		this.IsFirstLoad = true;
		MaxSdkCallbacks.Interstitial.OnAdLoadedEvent += this.OnInterstitialLoadedEvent;
		MaxSdkCallbacks.Interstitial.OnAdDisplayedEvent += this.InterstitialDisplayEvent;
		MaxSdkCallbacks.Interstitial.OnAdClickedEvent += this.InterstitialClickEvent;
		MaxSdkCallbacks.Interstitial.OnAdLoadFailedEvent += this.OnInterstitialFailedEvent;
		MaxSdkCallbacks.Interstitial.OnAdDisplayFailedEvent += this.InterstitialFailedToDisplayEvent;
		MaxSdkCallbacks.Interstitial.OnAdHiddenEvent += this.OnInterstitialDismissedEvent;
		MaxSdkCallbacks.Interstitial.OnAdRevenuePaidEvent += this.OnInterstitialRevenuePaidEvent;
	}

	public void LoadInterstitial()
	{
		if (AdsManager.Instance.IsNoAdsBought())
		{
			return;
		}
		if (this.IsInterstitialReady())
		{
			return;
		}
		new AdLoader.Builder(Interstitial.InterstitialAdUnitId_Amazon).Build().LoadAd(new AdTargetingOptions());
		// The Amazon request above goes out even before MAX is initialized; only the MAX load
		// waits for initialization.
		if (!AdsManager.Instance.IsMaxInitialized)
		{
			return;
		}
		MaxSdk.LoadInterstitial(Interstitial.InterstitialAdUnitId);
	}

	public void ShowInterstitial(string placementName)
	{
		if (AdsManager.Instance.IsNoAdsBought() || InterstitialConditions.InterstitialBlockCondition())
		{
			return;
		}
		float T = 15f;
		// Shows now unless this is the first call and more than 15 seconds remain before the
		// 60-second mark. Example: a first call at 20 s leaves 40 s, so the else branch defers it.
		// A first call at 50 s leaves 10 s, so it shows now if the unit is ready.
		if (!this.IsFirstLoad || 60f - Time.realtimeSinceStartup <= T)
		{
			if (AdsManager.Instance.IsMaxInitialized)
			{
				if (MaxSdk.IsInterstitialReady(Interstitial.InterstitialAdUnitId))
				{
					MaxSdk.ShowInterstitial(Interstitial.InterstitialAdUnitId, placementName);
				}
			}
		}
		else
		{
			FirebaseEvents.IAd_Capping();
			float delay = 60f - Time.realtimeSinceStartup;
			// Example: a first call at 20 s gives a delay of 60 − 20 = 40 s, so the ad is shown 60
			// s after startup.
			DOVirtual.DelayedCall(delay, () => MaxSdk.ShowInterstitial(Interstitial.InterstitialAdUnitId));
		}
		// A reload is requested after every call. Clearing IsFirstLoad means the start-up cap
		// never applies again.
		this.LoadInterstitial();
		this.IsFirstLoad = false;
	}

	public bool IsInterstitialReady()
	{
		bool result = MaxSdk.IsInterstitialReady(Interstitial.InterstitialAdUnitId);
		if (!AdsManager.Instance.IsMaxInitialized)
		{
			result = MaxSdk.IsInterstitialReady("YOUR_INTERSTITIAL_AD_UNIT_ID_ALT");
		}
		return result;
	}

	private void OnInterstitialLoadedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
	{
		UnityEvent onInterstitialLoaded = AdsManager.Instance.OnInterstitialLoaded;
		if (onInterstitialLoaded != null)
		{
			onInterstitialLoaded.Invoke();
		}
	}

	private void InterstitialDisplayEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
	{
		AdsManager.Instance.CountAdShow(true);
		// The placement comes from the displayed ad, and the count is read from
		// GlobalVariables.GameData.Player.Inter_Count at display time.
		GameEventManager.Instance.Raise(new InterstitialShowedEventParameters { InterType = adInfo.Placement, InterCount = GlobalVariables.GameData.Player.Inter_Count }, EventTypes.INTERSTITIAL_SHOWED);
	}

	private void InterstitialClickEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
	{
	}

	private void OnInterstitialFailedEvent(string adUnitId, MaxSdkBase.ErrorInfo errorInfo)
	{
		this.interstitialRetryAttempt++;
		// Exponential backoff of 2^attempt seconds, capped at 2^6. Example: the first failure
		// waits 2 s, the third 8 s, and the sixth and every later one 64 s.
		DOVirtual.DelayedCall(Mathf.Pow(2f, Mathf.Min(6, this.interstitialRetryAttempt)), new TweenCallback(this.LoadInterstitial));
	}

	private void InterstitialFailedToDisplayEvent(string adUnitId, MaxSdkBase.ErrorInfo errorInfo, MaxSdkBase.AdInfo adInfo)
	{
		this.LoadInterstitial();
	}

	private void OnInterstitialDismissedEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
	{
		this.LoadInterstitial();
		// Resets the failure count, so the next failure backs off from 2 s again.
		this.CheckAndRestartGame();
		UnityEvent onInterstitialDismissed = AdsManager.Instance.OnInterstitialDismissed;
		if (onInterstitialDismissed != null)
		{
			onInterstitialDismissed.Invoke();
		}
	}

	private void OnInterstitialRevenuePaidEvent(string adUnitId, MaxSdkBase.AdInfo adInfo)
	{
		this.TrackAdRevenue(adInfo);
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
		FB.LogAppEvent("AppLovin_AdRevenue", (float)num, hashtable);
		if (!LionSdkService.IsSdk())
		{
			return;
		}
		AdRevenueItem adRevenue = new AdRevenueItem("AppLovin", num);
		LionAnalytics.TrackAdRevenue(adRevenue);
	}

	private void CheckAndRestartGame()
	{
		this.interstitialRetryAttempt = 0;
	}
}
