/*
 * Sends analytics events to GameAnalytics, Adjust (through AdjustManager), ByteBrew and Firebase,
 * and each service is switched on or off by its own Use flag set in the inspector. On Start it
 * reads PlayerPrefs to decide whether a new_install or an upgrade event is due, sends it, and then
 * asks Adjust for attribution. Attribution is tried at most three times, 180 seconds apart, and is
 * sent as an ordinary custom event. Other scripts reach the component through
 * EventManager.Instance, which is set in Awake, so they can only use it once Awake has run.
 * ByteBrew receives its extra data as a JSON string in the event ID.
 */
using System.Collections.Generic;
using UnityEngine;
using System;
using GameAnalyticsSDK;
using com.adjust.sdk;
using LionStudios.Suite.Analytics.Events;

public partial class EventManager : MonoBehaviour
{
    /// <summary>
    /// Holds null until Awake runs; if several instances exist, the one that ran Awake last is
    /// kept.
    /// </summary>
    public static EventManager Instance;

    public bool UseGameAnalytics;
    public bool UseByteBrew;
    public bool UseLion;
    public bool UseAdjust;
    public bool UseFirebase;

    [SerializeField] private bool ShowDebugInfo;

    /// <summary>
    /// PlayerPrefs keys. The new-install flag is 0 or 1, and the stored versions are compared with
    /// Application.version to find out whether an upgrade happened.
    /// </summary>
    private string _prefKeyNewInstallEvent = "NewInstallEventSend";
    private string _prefKeyNewInstallDate = "NewInstallationDate";
    private string _prefKeyNewInstallVersion = "NewInstallVersion";
    private string _prefKeyUpgradeEvent = "UpgradeEventSend";
    private string _prefKeyUpgradeDate = "UpgradeDate";
    private string _prefKeyUpgradeVersion = "UpgradeVersion";
    private string _prefKeyUpgradeFrom = "UpgradeFrom";

    /// <summary>
    /// Counts how many times attribution has been fetched, up to _attributionTryLimit. With a limit
    /// of 3 and a wait of 180 seconds, the last try starts about 360 seconds after Start.
    /// </summary>
    private int _attributionTryCount = 0;
    private int _attributionTryLimit = 3;
    private float _attributionTryWaitingTime = 180f;

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        // Install and upgrade events go out before the attribution request.
        if (CheckInstallEventsToSend())
            CheckNewInstall();
        SendAttribution();
    }

    public void SendCustomEventsForAdjust(string EventName, int value)
    {
        if (UseAdjust)
        {
            // The int is wrapped as the payload {"value": value}.
            var adjustEvent = new LionCustomGameEvent(EventName, value);
            AdjustManager.Instance.AdjustTrackCustomEvent(adjustEvent);
        }
    }

    public void SendCustomEventsForFirebase(string EventName, int value)
    {
        // This log line is written on every call, whatever the flag is set to.
        Debug.Log("UseFirebase = " + UseFirebase + " V: ");
        if (UseFirebase)
        {
            var firebaseEvent = new LionCustomGameEvent(EventName, value);
            FirebaseManager.LogEvent(firebaseEvent);
        }
    }

    public void SendCustomEventForByteBrew(string EventName, Dictionary<string, object> additionalData)
    {
        if (UseByteBrew)
        {
            // Type and EventID both start as the event name. When data is given, EventID is
            // replaced with the JSON of that data, for example {"level_id":"134"}.
            ByteBrewEvent newEvent = new ByteBrewEvent();
            newEvent.Type = EventName;
            newEvent.EventID = EventName;
            if (additionalData != null)
                newEvent.EventID = ParseEventValuesForByteBrew(additionalData);

            ByteBrewEvent[] newbbevent = new ByteBrewEvent[] { newEvent };
            ByteBrew.NewCustomEvent(newbbevent);
        }
    }

    /// <summary>
    /// Each service is gated by its own flag. Firebase is not called here.
    /// </summary>
    public void SendCustomEvent(string EventName, Dictionary<string, object> additionalData)
    {
        if (UseGameAnalytics)
            GameAnalytics.NewDesignEvent(EventName, additionalData);

        if (UseAdjust)
        {
            var adjustEvent = new LionCustomGameEvent(EventName, additionalData);
            AdjustManager.Instance.AdjustTrackCustomEvent(adjustEvent);
        }

        // The UseByteBrew check happens inside the helper.
        SendCustomEventForByteBrew(EventName, additionalData);
    }

    /// <summary>
    /// Sends custom event only to Lion
    /// </summary>
    /// <param name="EventName">Event name</param>
    /// <param name="additionalData">Addtional data</param>
    public void SendCustomOnlyLion(string EventName, Dictionary<string, object> additionalData)
    {
        // Works like SendCustomEvent without the ByteBrew step, so it still sends to GameAnalytics
        // when that flag is set.
        if (UseGameAnalytics)
            GameAnalytics.NewDesignEvent(EventName, additionalData);

        if (UseAdjust)
        {
            var adjustEvent = new LionCustomGameEvent(EventName, additionalData);
            AdjustManager.Instance.AdjustTrackCustomEvent(adjustEvent);
        }
    }

    /// <summary>
    /// Send rewarded ads event only to Lion
    /// </summary>
    /// <param name="eventType">event type</param>
    /// <param name="rewardedParam">addtional data</param>
    public void SendRewardedOnlyLion(RewardedEventParameters.RewardedEventTypes eventType, RewardedEventParameters rewardedParam)
    {
        if (UseAdjust)
            AdjustManager.Instance.SendRewardedAdsEvent(eventType, rewardedParam);
    }

    /// <summary>
    /// Send interstitial ads event only to Lion
    /// </summary>
    /// <param name="eventType">event type</param>
    /// <param name="interParam">addtional data</param>
    public void SendInterstitialOnlyLion(InterstitialEventParameters.InterstitialEventTypes eventType, InterstitialEventParameters interParam)
    {
        if (UseAdjust)
            AdjustManager.Instance.SendInterstitialEvent(eventType, interParam);
    }

    /// <summary>
    /// Send IAP event only to Lion
    /// </summary>
    /// <param name="realCurrencyData">Total spent money</param>
    /// <param name="earnedUserMoney">The amount of money you earn.</param>
    /// <param name="purchaseName">item purchased</param>
    /// <param name="purchaseLocation">purchase location</param>
    /// <param name="productId">product ıd</param>
    /// <param name="transactionId">transaction ıd</param>
    /// <param name="status">receıpt status</param>
    /// <param name="currencyCode">currency code</param>
    public void SendIAPOnlyLion(float realCurrencyData, int earnedUserMoney, string purchaseName, string purchaseLocation, string productId,
        string transactionId, ReceiptStatus status, string currencyCode)
    {
        if (UseAdjust)
            AdjustManager.Instance.SendIAPEvent(realCurrencyData, earnedUserMoney, purchaseName, purchaseLocation, productId, transactionId, status, currencyCode);
    }

    public void SendProgressionEventForTimerLevel(ProgressionTypes eventType, string eventName, int levelNumber)
    {
        //timer mode ile oynanan leveller icin name ile gonderiliyorr.
        if (UseGameAnalytics)
            GameAnalytics.NewProgressionEvent((GAProgressionStatus)eventType, eventName);
    }

    public void SendProgressionEvent(ProgressionTypes eventType, int levelNumber)
    {
        // The level number is sent as a string, so level 12 becomes "12".
        if (UseGameAnalytics)
            GameAnalytics.NewProgressionEvent((GAProgressionStatus)eventType, levelNumber.ToString());
        if (UseAdjust)
            AdjustManager.Instance.SendLevelEvent(eventType, levelNumber);

        // The ByteBrew name is built the same way for every eventType. For example, COMPLETE on
        // level 5 sends LevelStart_5.
        SendCustomEventForByteBrew($"LevelStart_{levelNumber}", null);

    }

    // This is for an object type: { values: { [key: string]: any } }, You need to send the json of type.
    // Usually same thing we do for this custom event parameter:
    //________________________________________________________________
    //    customEventAttributes: {
    //            'show_count': 3,  
    //            'level_id': '134'
    //        }
    //________________________________________________________________
    public string ParseEventValuesForByteBrew(Dictionary<string, object> values)
    {
        // Values keep their types in the JSON: {show_count: 3, level_id: "134"} becomes
        // {"show_count":3,"level_id":"134"}.
        var result = new Dictionary<string, object>();
        foreach (var item in values)
        {
            result[item.Key] = item.Value;
        }
        return Newtonsoft.Json.JsonConvert.SerializeObject(result);
    }

    // This is for an object type: { values: { [key: string]: any } }, You need to send the json of type.
    // Usually same thing we do for this custom event parameter:
    //________________________________________________________________
    //    customEventAttributes: {
    //            'show_count': 3,  
    //            'level_id': '134'
    //        }
    //________________________________________________________________
    public string ParseEventValuesForGameAnalystic(Dictionary<string, object> values)
    {
        // Every value is turned into a string first, so 3 becomes "3". A null value throws at
        // ToString.
        var result = new Dictionary<string, string>();
        foreach (var item in values)
        {
            result[item.Key] = item.Value.ToString();
        }
        return Newtonsoft.Json.JsonConvert.SerializeObject(result);

    }



    private bool CheckInstallEventsToSend()
    {
        // Returns true when the new-install flag was never set, or when the last recorded version
        // differs from the running one. The upgrade version is used, falling back to the install
        // version. For example, stored "1.0" with a running "1.1" gives true.
        return PlayerPrefs.GetInt(_prefKeyNewInstallEvent, 0) == 0
            || PlayerPrefs.GetString(_prefKeyUpgradeVersion, PlayerPrefs.GetString(_prefKeyNewInstallVersion)) != Application.version;
    }

    private void CheckNewInstall()
    {
        string today = DateTime.UtcNow.ToString("yyyy-MM-dd");
        // First launch: the method returns after this so the same launch does not also send an
        // upgrade event.
        if (PlayerPrefs.GetInt(_prefKeyNewInstallEvent, 0) == 0)
        {
            SendCustomEvent("new_install", new Dictionary<string, object>() { { "date", today }, { "version", Application.version } });
            PlayerPrefs.SetInt(_prefKeyNewInstallEvent, 1);
            PlayerPrefs.SetString(_prefKeyNewInstallDate, today);
            PlayerPrefs.SetString(_prefKeyNewInstallVersion, Application.version);
            return;
        }

        // "from" is the last recorded version. Storing the current version as UpgradeVersion
        // afterwards makes CheckInstallEventsToSend false on later launches of the same build. For
        // example, going from 1.0 to 1.1 sends from "1.0" and saves "1.1".
        string from = PlayerPrefs.GetString(_prefKeyUpgradeVersion, PlayerPrefs.GetString(_prefKeyNewInstallVersion));
        SendCustomEvent("upgrade", new Dictionary<string, object>() { { "date", today }, { "from", from }, { "version", Application.version } });
        PlayerPrefs.SetInt(_prefKeyUpgradeEvent, 1);
        PlayerPrefs.SetString(_prefKeyUpgradeDate, today);
        PlayerPrefs.SetString(_prefKeyUpgradeFrom, from);
        PlayerPrefs.SetString(_prefKeyUpgradeVersion, Application.version);
    }

    private void SendAttribution()
    {
        try
        {
            // The counter goes up before the fetch, so a try that throws still counts. Once the
            // limit is reached, no more tries are scheduled.
            if (_attributionTryCount < _attributionTryLimit)
            {
                _attributionTryCount++;
                AdjustAttribution attribution = Adjust.getAttribution();
                // Null means Adjust has no attribution yet, so another call is scheduled after the
                // waiting time.
                if (attribution == null)
                    Invoke(nameof(SendAttributionRetry), _attributionTryWaitingTime);
                else
                    SendCustomEvent("attribution", new Dictionary<string, object>() { { "tracker", attribution.trackerName }, { "network", attribution.network }, { "campaign", attribution.campaign } });
            }
        }
        catch (Exception e)
        {
            // Any exception is logged and stops this try. No retry is scheduled from here.
            Debug.Log("Adject.SendAttribution Exception: " + e.Message.ToString());
        }

    }

    /// <summary>
    /// Called by Unity's Invoke through its method name, which nameof keeps in step with the
    /// declaration.
    /// </summary>
    private void SendAttributionRetry()
    {
        try
        {
            Debug.Log("Adject.SendAttributionRetry()");
            SendAttribution();
        }
        catch (Exception e)
        {
            Debug.Log("Adject.SendAttributionRetry Exception: " + e.Message.ToString());
        }

    }
    /// <summary>
    /// Stored as a byte: UNDIFINED=0, START=1, COMPLETE=2, FAIL=3. These values are cast straight
    /// to GAProgressionStatus.
    /// </summary>
    public enum ProgressionTypes : byte
    {
        UNDIFINED,
        START,
        COMPLETE,
        FAIL
    }
}
