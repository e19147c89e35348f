/*
 * Builds the game's remote configuration in two passes. At Start it merges the level tables from
 * LoadDefaultLevels into a fresh RemoteConfigData through LoadRemoteLevels and publishes the
 * result to GlobalVariables, so defaults are usable before any network work. Later,
 * SetFetchTimeOut or StartFetch fetches Firebase Remote Config. On success, FetchComplete
 * activates the values, reads each keyed parameter into a FirebaseConfigData, rebuilds the tables
 * from defaults plus the remote table list, republishes them and asks RemoteConfigController to
 * change scene. The static Instance must be set by Awake before other objects call in.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Firebase.RemoteConfig;
using UnityEngine;

public class FirebaseRemoteController : MonoBehaviour
{
    /// <summary>
    /// The first instance to wake becomes Instance. Later copies neither replace it nor destroy
    /// themselves, so they stay alive but static callers ignore them.
    /// </summary>
    public void Awake()
    {
        if (FirebaseRemoteController.Instance == null)
        {
            FirebaseRemoteController.Instance = this;
        }
    }

    public void Start()
    {
        // The defaults go through the same merge used for fetched data: each default table is
        // matched by TableIndex against what remoteConfigData already holds, overriding on a match
        // and appending otherwise.
        RemoteConfigData remoteConfigData = new RemoteConfigData { RemoteAllTables = new RemoteTables() };
        RemoteTables remoteTables = this.LoadDefaultLevels.Load();
        remoteConfigData = this.LoadRemoteLevels.Load(remoteTables, remoteConfigData);
        this.remoteConfigData = remoteConfigData;
        GlobalVariables.FirebaseRemoteConfigData = remoteConfigData;
    }

    public void SetFetchTimeOut()
    {
        // The PlayerPrefs flag persists across launches, so only the first call on a device starts
        // a fetch here. Later sessions keep the Start defaults unless StartFetch is called
        // directly. The flag is written right after the fetch starts, before it finishes, so a
        // fetch that fails or is cancelled still counts as the first fetch done.
        if (PlayerPrefs.GetInt(this.PrefKeyIsFirstFetchCompleted, 0) != 1)
        {
            FirebaseRemoteController.Instance.StartFetch();
            PlayerPrefs.SetInt(this.PrefKeyIsFirstFetchCompleted, 1);
        }
    }

    public void StartFetch()
    {
        // The returned Task is dropped, so the caller cannot await completion or see exceptions;
        // the outcome is handled only in FetchComplete.
        this.FetchDataAsync();
    }

    public Task FetchDataAsync()
    {
        // A cache expiration of TimeSpan.Zero makes any cached values count as stale, so each call
        // asks the backend again. The returned Task completes once FetchComplete has started
        // activation, not once activation has finished.
        return FirebaseRemoteConfig.DefaultInstance.FetchAsync(TimeSpan.Zero).ContinueWith(this.FetchComplete);
    }

    private void FetchComplete(Task fetchTask)
    {
        // A cancelled or faulted fetch returns silently. remoteConfigData stays as built in Start,
        // and no scene change is requested from here.
        if (fetchTask.IsCanceled)
        {
            return;
        }
        if (fetchTask.IsFaulted)
        {
            return;
        }
        if (!fetchTask.IsCompleted)
        {
            return;
        }
        // The continuation checks neither the bool result (whether active values changed) nor the
        // task status. So the data is rebuilt and the scene change requested whether activation
        // succeeded, failed or changed nothing.
        FirebaseRemoteConfig.DefaultInstance.ActivateAsync().ContinueWith(delegate(Task<bool> task)
        {
            // This must follow activation, because GetValue reads the activated values; reading
            // earlier would give the previously active ones.
            this.remoteConfigData = this.SetRemoteConfigData();
            GlobalVariables.FirebaseRemoteConfigData = this.remoteConfigData;
            RemoteConfigController.Instance.ToTheNextScene();
        });
    }

    /// <summary>
    /// Each parameter is read by its key from the activated config. A key that is absent from both
    /// the backend and the in-app defaults gives the SDK's static default, which is false for the
    /// flags and 0 for the counts.
    /// </summary>
    private RemoteConfigData SetRemoteConfigData()
    {
        FirebaseConfigData firebaseConfigData = new FirebaseConfigData();
        firebaseConfigData.AbAndVariantNameKey = FirebaseRemoteConfig.DefaultInstance.GetValue(this.AbAndVariantNameKey).StringValue;
        firebaseConfigData.AbNameKey = FirebaseRemoteConfig.DefaultInstance.GetValue(this.AbNameKey).StringValue;
        firebaseConfigData.IsBannerAdsActive = FirebaseRemoteConfig.DefaultInstance.GetValue(this.IsBannerAdsActiveKey).BooleanValue;
        firebaseConfigData.IsInterstitialActive = FirebaseRemoteConfig.DefaultInstance.GetValue(this.IsInterstitialActiveKey).BooleanValue;
        firebaseConfigData.IsRewardedAdsActive = FirebaseRemoteConfig.DefaultInstance.GetValue(this.IsRewardedAdsActiveKey).BooleanValue;
        firebaseConfigData.IsRentAlwaysActive = FirebaseRemoteConfig.DefaultInstance.GetValue(this.IsRentAlwaysActiveKey).BooleanValue;
        firebaseConfigData.ShopLandingAtNewSession = FirebaseRemoteConfig.DefaultInstance.GetValue(this.ShopLandingAtNewSessionKey).BooleanValue;
        firebaseConfigData.ShopLandingAfterInter = FirebaseRemoteConfig.DefaultInstance.GetValue(this.ShopLandingAfterInterKey).BooleanValue;
        // These long-to-int casts are unchecked, so a value outside the int range keeps only its
        // low 32 bits: 4294967297 becomes 1, and 2147483648 becomes -2147483648.
        firebaseConfigData.DealHiddenCoinAfterSlotX = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.DealHiddenCoinAfterSlotXKey).LongValue;
        firebaseConfigData.MaxHiddenCoinCountWithDeal = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.MaxHiddenCoinCountWithDealKey).LongValue;
        firebaseConfigData.MaxHiddenCoinGroupCountWithDeal = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.MaxHiddenCoinGroupCountWithDealKey).LongValue;
        firebaseConfigData.PercentageOfHiddenCoinDeal = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.PercentageOfHiddenCoinDealKey).LongValue;
        firebaseConfigData.SequentialTable = FirebaseRemoteConfig.DefaultInstance.GetValue(this.SequentialTableKey).BooleanValue;
        firebaseConfigData.RentAndShuffleWithoutRV = FirebaseRemoteConfig.DefaultInstance.GetValue(this.RentAndShuffleWithoutRVKey).BooleanValue;
        firebaseConfigData.CoinOfferBonus = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.CoinOfferBonusKey).LongValue;
        firebaseConfigData.IsRaceActive = FirebaseRemoteConfig.DefaultInstance.GetValue(this.RaceActiveKey).BooleanValue;
        firebaseConfigData.RaceIconHead = FirebaseRemoteConfig.DefaultInstance.GetValue(this.RaceIconHeadKey).StringValue;
        firebaseConfigData.RaceSmallIsInCenterKey = FirebaseRemoteConfig.DefaultInstance.GetValue(this.RaceSmallIsInCenterKey).BooleanValue;
        firebaseConfigData.RaceFirstStartTarget = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.RaceFirstStartTargetKey).LongValue;
        firebaseConfigData.RaceNextStartHourCount = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.RaceNextStartHourCountKey).LongValue;
        firebaseConfigData.EnergyType = FirebaseRemoteConfig.DefaultInstance.GetValue(this.EnergyTypeKey).StringValue;
        firebaseConfigData.EnergyInitialMaxAmount = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.EnergyInitialMaxAmountKey).LongValue;
        firebaseConfigData.EnergyRefillTimer = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.EnergyRefillTimerKey).LongValue;
        firebaseConfigData.EnergyRefillRV = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.EnergyRefillRVKey).LongValue;
        firebaseConfigData.EnergyRefillPeriod = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.EnergyRefillPeriodKey).LongValue;
        firebaseConfigData.EnergyDecreaseAtDeals = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.EnergyDecreaseAtDealsKey).LongValue;
        firebaseConfigData.EnergyGiftAtFirstTime = FirebaseRemoteConfig.DefaultInstance.GetValue(this.EnergyGiftAtFirstTimeKey).BooleanValue;
        firebaseConfigData.SkipItsActive = FirebaseRemoteConfig.DefaultInstance.GetValue(this.SkipItsActiveKey).BooleanValue;
        firebaseConfigData.TutorialVersion = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.TutorialVersionKey).LongValue;
        firebaseConfigData.FreeShuffleUntilCoinX = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.FreeShuffleUntilCoinXKey).LongValue;
        firebaseConfigData.FreeRentUntilCoinX = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.FreeRentUntilCoinXKey).LongValue;
        firebaseConfigData.HighlightRent = FirebaseRemoteConfig.DefaultInstance.GetValue(this.HighlightRentKey).BooleanValue;
        firebaseConfigData.HighLightButtons = FirebaseRemoteConfig.DefaultInstance.GetValue(this.HighLightButtonsKey).BooleanValue;
        firebaseConfigData.NoMoreMovePanel = FirebaseRemoteConfig.DefaultInstance.GetValue(this.NoMoreMovePanelKey).BooleanValue;
        firebaseConfigData.CheckPointType = (int)FirebaseRemoteConfig.DefaultInstance.GetValue(this.CheckPointTypeKey).LongValue;
        firebaseConfigData.GDPRActive = FirebaseRemoteConfig.DefaultInstance.GetValue(this.GDPRActiveKey).BooleanValue;
        firebaseConfigData.BalanceData = FirebaseRemoteConfig.DefaultInstance.GetValue(this.BalanceDataKey).StringValue;
        firebaseConfigData.InterstitialAdsSetup = FirebaseRemoteConfig.DefaultInstance.GetValue(this.InterstitialAdsSetupKey).StringValue;
        firebaseConfigData.InterShowAfterMerge = FirebaseRemoteConfig.DefaultInstance.GetValue(this.InterShowAfterMergeKey).BooleanValue;
        // RemoteTables arrives as a raw string; GetRemoteTables on the next line turns it into the
        // tables to merge.
        firebaseConfigData.RemoteTables = FirebaseRemoteConfig.DefaultInstance.GetValue(this.RemoteTablesKey).StringValue;
        // The defaults are rebuilt from the level assets on every call instead of reusing the
        // Start result. AssignFirebaseConfigDataWithRemoteTable combines them with
        // firebaseConfigData, and the remote tables are then merged on top by TableIndex. A new
        // index is appended; a matching index overrides only the fields LoadRemoteLevels permits.
        return FirebaseRemoteController.Instance.LoadRemoteLevels.Load(firebaseConfigData.GetRemoteTables(), FirebaseRemoteController.Instance.LoadDefaultLevels.Load().AssignFirebaseConfigDataWithRemoteTable(firebaseConfigData));
    }

    /// <summary>
    /// Set in Awake and null until then, so calls through it from another object's Awake depend on
    /// execution order.
    /// </summary>
    public static FirebaseRemoteController Instance;

    /// <summary>
    /// Required by both Start and the activation path, which reaches it through Instance.
    /// </summary>
    public LoadDefaultLevels LoadDefaultLevels;

    public LoadRemoteLevels LoadRemoteLevels;

    private Dictionary<string, object> defaults;

    /// <summary>
    /// Each Key string is the exact Remote Config parameter name read in SetRemoteConfigData.
    /// Renaming one here without changing the backend makes that setting fall back to its default.
    /// </summary>
    private string AbAndVariantNameKey = "AbAndVariantName";

    private string AbNameKey = "AbName";

    private string IsBannerAdsActiveKey = "IsBannerAdsActive";

    private string IsInterstitialActiveKey = "IsInterstitialActive";

    private string IsRewardedAdsActiveKey = "IsRewardedAdsActive";

    private string IsRentAlwaysActiveKey = "IsRentAlwaysActive";

    private string ShopLandingAtNewSessionKey = "ShopLandingAtNewSession";

    private string ShopLandingAfterInterKey = "ShopLandingAfterInter";

    private string DealHiddenCoinAfterSlotXKey = "DealHiddenCoinAfterSlotX";

    private string MaxHiddenCoinGroupCountWithDealKey = "MaxHiddenCoinGroupCountWithDeal";

    private string PercentageOfHiddenCoinDealKey = "PercentageOfHiddenCoinDeal";

    private string MaxHiddenCoinCountWithDealKey = "MaxHiddenCoinCountWithDeal";

    private string SequentialTableKey = "SequentialTable";

    private string RentAndShuffleWithoutRVKey = "RentAndShuffleWithoutRV";

    private string CoinOfferBonusKey = "CoinOfferBonus";

    private string RaceActiveKey = "RaceActive";

    private string RaceIconHeadKey = "RaceIconHead";

    private string RaceSmallIsInCenterKey = "RaceSmallIsInCenter";

    private string RaceFirstStartTargetKey = "RaceFirstStartTarget";

    private string RaceNextStartHourCountKey = "RaceNextStartHourCount";

    private string EnergyTypeKey = "EnergyType";

    private string EnergyInitialMaxAmountKey = "EnergyInitialMaxAmount";

    private string EnergyRefillTimerKey = "EnergyRefillTimer";

    private string EnergyRefillRVKey = "EnergyRefillRV";

    private string EnergyRefillPeriodKey = "EnergyRefillPeriod";

    private string EnergyDecreaseAtDealsKey = "EnergyDecreaseAtDeals";

    private string EnergyGiftAtFirstTimeKey = "EnergyGiftAtFirstTime";

    private string SkipItsActiveKey = "SkipItsActive";

    private string TutorialVersionKey = "TutorialVersion";

    private string FreeShuffleUntilCoinXKey = "FreeShuffleUntilCoinX";

    private string FreeRentUntilCoinXKey = "FreeRentUntilCoinX";

    private string HighlightRentKey = "HighlightRent";

    private string HighLightButtonsKey = "HighLightButtons";

    private string NoMoreMovePanelKey = "NoMoreMovePanel";

    private string CheckPointTypeKey = "CheckPointType";

    private string GDPRActiveKey = "GDPRActive";

    private string BalanceDataKey = "BalanceData";

    private string InterstitialAdsSetupKey = "InterstitialAdsSetup";

    private string InterShowAfterMergeKey = "InterShowAfterMerge";

    private string RemoteTablesKey = "RemoteTables";

    /// <summary>
    /// Holds the latest merged config and is reassigned in Start and after activation, each time
    /// together with GlobalVariables.FirebaseRemoteConfigData.
    /// </summary>
    public RemoteConfigData remoteConfigData;

    [HideInInspector]
    private string _prefKeyAlwaysGiveDefaults;

    [HideInInspector]
    public string PrefKeyIsFirstFetchCompleted = "IsFirstFetchCompleted";
}
