using System.Collections.Generic;
using com.adjust.sdk;
using LionStudios.Suite.Analytics.Events;
using UnityEngine;

public class AdjustManager : MonoBehaviour
{
    private static AdjustManager instance;
    public static AdjustManager Instance { get { return instance; } }

    private void Awake()
    {
        instance = this;
    }

    public void AdjustTrackCustomEvent(LionCustomGameEvent gameEvent)
    {
        Track(new AdjustEvent(gameEvent.GetAdjustPayloadEventName()), gameEvent.additionalData);
    }

    public void SendRewardedAdsEvent(RewardedEventParameters.RewardedEventTypes eventType, RewardedEventParameters rewardedParam)
    {
        Track(new AdjustEvent("rewarded_" + eventType.ToString().ToLower()), new Dictionary<string, object>()
        {
            { "level", rewardedParam.Level }, { "placement", rewardedParam.Placement }, { "network", rewardedParam.Network },
            { "rewarded_count", rewardedParam.RewardedCount }, { "error_code", rewardedParam.ErrorCode }
        });
    }

    public void SendInterstitialEvent(InterstitialEventParameters.InterstitialEventTypes eventType, InterstitialEventParameters interParam)
    {
        Track(new AdjustEvent("interstitial_" + eventType.ToString().ToLower()), new Dictionary<string, object>()
        {
            { "level", interParam.Level }, { "placement", interParam.Placement }, { "network", interParam.Network },
            { "inter_count", interParam.InterCount }, { "error_code", interParam.ErrorCode }
        });
    }

    public void SendIAPEvent(float realCurrencyData, int earnedUserMoney, string purchaseName, string purchaseLocation, string productId,
        string transactionId, ReceiptStatus status, string currencyCode)
    {
        AdjustEvent adjustEvent = new AdjustEvent("iap_purchase");
        adjustEvent.setRevenue(realCurrencyData, currencyCode);
        adjustEvent.setTransactionId(transactionId);
        Track(adjustEvent, new Dictionary<string, object>()
        {
            { "earned_money", earnedUserMoney }, { "purchase_name", purchaseName }, { "purchase_location", purchaseLocation },
            { "product_id", productId }, { "receipt_status", status }
        });
    }

    public void SendLevelEvent(EventManager.ProgressionTypes eventType, int levelNumber)
    {
        Track(new AdjustEvent("level_" + eventType.ToString().ToLower()), new Dictionary<string, object>() { { "level", levelNumber } });
    }

    private void Track(AdjustEvent adjustEvent, Dictionary<string, object> parameters)
    {
        if (parameters != null)
            foreach (var item in parameters)
                if (item.Value != null)
                    adjustEvent.addCallbackParameter(item.Key, item.Value.ToString());
        Adjust.trackEvent(adjustEvent);
    }
}
