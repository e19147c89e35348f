/*
 * Holds Inspector references for the shop page shown while ads are active: spawn points for plain
 * coins, no-ads coins and rewarded-100 coins, the canvas groups of the rewarded button and its
 * mini variant, and price labels. Energy and skip-coupon fields come from ShopPanelTypeBase, and
 * ShopPanel toggles this page against the ads-removed page.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using LionStudios.Suite.Analytics;
using TMPro;

public class ShopPanelAdsActiveVersion : ShopPanelTypeBase
{
    [Space(10)] public Transform OnlyCoins1SpawnTransform;
    public Transform NoAdsCoinsSpawnTransform;
    public Transform NoAdsGoldCoinsSpawnTransform;
    
    [Space(10)] 
    public Transform Rewarded100CoinsSpawnTransform;
    public CanvasGroup Rewarded100MiniButtonCanvasGroup;
    public CanvasGroup Rewarded100ButtonCanvasGroup; //This is the container of rewarded 100 button and the offer above it
    public Transform ShopPanelAds;

    [Space(10)] 
    public TextMeshProUGUI NoAdsCostText;
    public TextMeshProUGUI NoAdsCoinsCostText;
    public TextMeshProUGUI NoAdsGoldCoinsCostText;
    public TextMeshProUGUI OnlyCoinsCostText;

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
