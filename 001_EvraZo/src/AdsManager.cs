/*
 * Keeps a single ad controller alive across scene loads. It starts the MAX, Amazon and Facebook
 * SDKs, then passes banner, interstitial and rewarded requests to the Banner, Interstitial and
 * Rewarded components. Load, show and readiness calls all go through one no-ads gate. That gate
 * blocks banners and interstitials once NOADS is owned, but lets rewarded ads through.
 * IsMaxInitialized starts false and is set only by the MAX initialization callback, and the
 * components read it before every MAX load, show or readiness check.
 */
using AmazonAds;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.Events;

public partial class AdsManager : MonoBehaviour
{
	/// <summary>
	/// Set by the first Awake. Any later AdsManager destroys its own GameObject, so Instance keeps
	/// pointing at the first one.
	/// </summary>
	private static AdsManager instance;

	private const string MaxSdkKey = "YOUR_MAX_SDK_KEY";

	private const string AmazonANDROIDAppId = "YOUR_AMAZON_ANDROID_APP_ID";

	private const string AmazonIOSAppId = "YOUR_AMAZON_IOS_APP_ID";

	/// <summary>
	/// Becomes true only in OnMaxSdkInitialized. Until then the components skip MAX loads, and the
	/// CanShow methods query the _ALT unit ids instead.
	/// </summary>
	public bool IsMaxInitialized;

	[SerializeField]
	private Banner banner;

	[SerializeField]
	private Interstitial interstitial;

	[SerializeField]
	private Rewarded rewarded;

	public UnityEvent OnInterstitialLoaded;

	public UnityEvent OnInterstitialDismissed;

	public UnityEvent OnRewardedLoaded;

	public UnityEvent OnRewardedLoadFailed;

	public UnityEvent OnRewardedDisplayed;

	public UnityEvent OnRewardedDisplayFailed;

	public UnityEvent OnRewardedClicked;

	public UnityEvent OnRewardedReceivedReward;

	public UnityEvent OnRewardedDismissed;

	public static AdsManager Instance
	{
		get
		{
			return AdsManager.instance;
		}
	}

	private void Awake()
	{
		if (AdsManager.instance == null)
		{
			// The static must be set before the components initialize, because their load and
			// readiness code reaches the manager through Instance.
			AdsManager.instance = this;
			this.MAXDebugger();
			this.InitMaxSdk();
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
			this.rewarded.InitializeRewardedAds();
			this.interstitial.InitializeInterstitialAds();
			this.banner.InitializeBannerAds();
			return;
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}

	private void Start()
	{
	}

	public void InitMaxSdk()
	{
		this.SetAudienceNetwork(true);
		this.InititalizeAmazon();
		UnityEngine.Debug.Log("MaxSdkInitialized");
		MaxSdk.SetSdkKey(AdsManager.MaxSdkKey);
		// The handler is attached before InitializeSdk, so it is in place before initialization
		// can report back.
		MaxSdkCallbacks.OnSdkInitializedEvent += this.OnMaxSdkInitialized;
		MaxSdk.InitializeSdk();
	}

	private void InititalizeAmazon()
	{
		Amazon.Initialize(AdsManager.AmazonANDROIDAppId);
	}

	private void SetAudienceNetwork(bool flag)
	{
		FB.Mobile.SetAdvertiserTracking(flag);
	}

	public void MAXDebugger()
	{
		if (Debug.isDebugBuild)
		{
			MaxSdk.ShowMediationDebugger();
		}
	}

	public void LoadAds(AdsManager.AdsTypes adsTypes)
	{
		// Example: with NOADS owned, LoadAds(BANNER) returns here, while LoadAds(REWARD) still
		// reaches LoadRewardedAd.
		if (this.IsNoAdsBought() && adsTypes != AdsManager.AdsTypes.REWARD)
		{
			return;
		}
		switch (adsTypes)
		{
		case AdsManager.AdsTypes.BANNER:
			// For BANNER this shows the banner rather than loading it; the banner itself is
			// created in Banner.InitializeBannerAds.
			this.banner.ShowBanner();
			break;
		case AdsManager.AdsTypes.INTERSTITIAL:
			this.interstitial.LoadInterstitial();
			break;
		case AdsManager.AdsTypes.REWARD:
			this.rewarded.LoadRewardedAd();
			break;
		}
	}

	public void ShowAds(AdsManager.AdsTypes adsTypes, string placementName)
	{
		// The impression event is sent before the no-ads check, so it goes out even when the ad is
		// then suppressed.
		if (LionSdkService.IsSdk())
		{
			LionSdkAnalyticsTask.Instance.SendAdImpression(placementName);
		}
		if (this.IsNoAdsBought() && adsTypes != AdsManager.AdsTypes.REWARD)
		{
			return;
		}
		switch (adsTypes)
		{
		case AdsManager.AdsTypes.BANNER:
			this.banner.ShowBanner();
			break;
		case AdsManager.AdsTypes.INTERSTITIAL:
			this.interstitial.ShowInterstitial(placementName);
			break;
		case AdsManager.AdsTypes.REWARD:
			this.rewarded.ShowRewardedAd(placementName);
			break;
		}
	}

	public void HideBanner()
	{
		this.banner.HideBanner();
	}

	public bool IsNoAdsBought()
	{
		// Returns false while no IAPManager exists, so ads stay enabled until the purchase manager
		// is available.
		return IAPManager.Instance != null && IAPManager.Instance.HasPurchasedProduct(IAPManager.ProductTypes.NOADS);
	}

	public bool IsAdsReady(AdsManager.AdsTypes adsTypes)
	{
		bool result = false;
		if (this.IsNoAdsBought() && adsTypes != AdsManager.AdsTypes.REWARD)
		{
			return result;
		}
		switch (adsTypes)
		{
		case AdsManager.AdsTypes.BANNER:
			result = this.CanShowBanner();
			break;
		case AdsManager.AdsTypes.INTERSTITIAL:
			result = this.CanShowInterstitial();
			break;
		case AdsManager.AdsTypes.REWARD:
			result = this.CanShowRewarded();
			break;
		}
		return result;
	}

	public bool CanShowBanner()
	{
		// Checks the primary unit first, then replaces that answer with the _ALT unit's readiness
		// while MAX is not initialized. CanShowInterstitial and CanShowRewarded follow the same
		// pattern.
		bool result = MaxSdk.IsBannerReady("YOUR_BANNER_AD_UNIT_ID");
		if (!this.IsMaxInitialized)
		{
			result = MaxSdk.IsBannerReady("YOUR_BANNER_AD_UNIT_ID_ALT");
		}
		return result;
	}

	public bool CanShowInterstitial()
	{
		bool result = MaxSdk.IsInterstitialReady("YOUR_INTERSTITIAL_AD_UNIT_ID");
		if (!this.IsMaxInitialized)
		{
			result = MaxSdk.IsInterstitialReady("YOUR_INTERSTITIAL_AD_UNIT_ID_ALT");
		}
		return result;
	}

	public bool CanShowRewarded()
	{
		bool result = MaxSdk.IsRewardedAdReady("YOUR_REWARDED_AD_UNIT_ID");
		if (!this.IsMaxInitialized)
		{
			result = MaxSdk.IsRewardedAdReady("YOUR_REWARDED_AD_UNIT_ID_ALT");
		}
		return result;
	}

	private void OnMaxSdkInitialized(MaxSdkBase.SdkConfiguration sdkConfiguration)
	{
		this.IsMaxInitialized = true;
		UnityEngine.Debug.Log("SDK Initialized");
	}

	public enum AdsTypes : byte
	{
		BANNER,
		INTERSTITIAL,
		REWARD
	}
}
