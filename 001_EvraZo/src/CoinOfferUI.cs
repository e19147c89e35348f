using System.Collections.Generic;
using TMPro;
using UnityEngine;

// The coin-offer popups that SpawnManager fills with transparent coins for a rewarded ad.
public abstract class CoinOfferUIBase : MonoBehaviour
{
    public RewardCoinItemUI RAdsRewardCoinItemUI;
    public RewardedAdsDataController rewardedAdsDataController;
    public RewardCoinItem currentRewardCoinItem;
    public List<CoinScript> TransparentCoins = new List<CoinScript>();

    [System.Serializable]
    public class RewardCoinItemUI
    {
        public int RewardQuantity;
        public TextMeshProUGUI RewardQuantityText;

        public void SetRewardQuantity()
        {
            if (RewardQuantityText != null) RewardQuantityText.text = "x" + RewardQuantity;
        }
    }

    [System.Serializable]
    public class RewardedAdsDataController
    {
        public RewardedAdsSO RewardedAdsActiveSO = new RewardedAdsSO();
    }

    [System.Serializable]
    public class RewardedAdsSO
    {
        public int GrantedReward = 1;

        public int GetGrantedReward()
        {
            return GrantedReward;
        }
    }

    [System.Serializable]
    public class RewardCoinItem
    {
        public RewardCoinItemGraphic rewardCoinItemGraphic = new RewardCoinItemGraphic();
    }

    [System.Serializable]
    public class RewardCoinItemGraphic
    {
        public SlotPlacePoint slotPlacePoint;
    }
}

public class NormalCoinOfferUI : CoinOfferUIBase
{
    private static NormalCoinOfferUI instance;
    public static NormalCoinOfferUI Instance { get { return instance; } }

    private void Awake()
    {
        instance = this;
    }

    public void SyncTransparentCoinsForRewardedAdsNormal(List<CoinScript> coins)
    {
        TransparentCoins = coins;
    }
}

public class NewFrozenCoinOfferUI : CoinOfferUIBase
{
    private static NewFrozenCoinOfferUI instance;
    public static NewFrozenCoinOfferUI Instance { get { return instance; } }

    private void Awake()
    {
        instance = this;
    }

    public void SyncTransparentCoinsForRewardedAdsFrozen(List<CoinScript> coins)
    {
        TransparentCoins = coins;
    }
}
