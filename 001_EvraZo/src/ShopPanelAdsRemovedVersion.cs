/*
 * Holds Inspector references for the shop page shown once ad removal is bought: spawn points and
 * price labels for three coin packs, plus the rewarded-100 spawn point, button and canvas groups.
 * Shared energy and skip-coupon fields come from ShopPanelTypeBase.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LionStudios.Suite.Analytics;
using TMPro;

public class ShopPanelAdsRemovedVersion : ShopPanelTypeBase
{
    [Space(10)] public Transform CoinPack1SpawnTransform;
    public Transform CoinPack2SpawnTransform;
    public Transform CoinPack3SpawnTransform;
    
    public Transform RemovedAdsRewarded100CoinsSpawnTransform;
    public Button RemovedAdsRewarded100Button;
    public CanvasGroup Rewarded100MiniButtonCanvasGroup;
    public CanvasGroup Rewarded100ButtonCanvasGroup;
    public  Transform ShopPanelRemovedAds;

    [Space(10)] 
    public TextMeshProUGUI CoinPack1CostText;
    public TextMeshProUGUI CoinPack2CostText;
    public TextMeshProUGUI CoinPack3CostText;

    private float frameCount = 0;

    private void OnEnable()
    {
        frameCount = 0;
        PopUpOpenSequence();
    }

    void OnDisable()
    {
    }

    private void Update()
    {
    }
}
