/*
 * Runs the shop screen as one shared instance: it switches between the ads and ads-removed pages,
 * pulses the shop open button and handles the 100-coin rewarded ad. Each enable shows the page
 * that fits the no-ads purchase with the store's prices. After each enable, the first three Update
 * calls log a placement and request a rewarded ad. The rewarded button then reuses that placement
 * name, shows the ad and hides the panel 0.8 seconds later; the reward credits 100 coins.
 */
using UnityEngine;
using Lofelt.NiceVibrations;
using DG.Tweening;
using LionStudios.Suite.Analytics;
using UnityEngine.UI;
using TMPro;
using UnityEngine.Events;

public class ShopPanel : MonoBehaviour
{
    [SerializeField]
    private Transform ShopPanelOpenButton;
    [Space(10)] 
    [SerializeField]
    private ShopPanelTypeBase activeShopPanel; //This is the property to set the active page.

    public ShopPanelAdsActiveVersion ShopPanelAdsActiveVersion;
    public ShopPanelAdsRemovedVersion shopPanelAdsRemovedVersion;
    public Transform Canvas;
    
    //Singleton
    private static ShopPanel instance;
    private float frameCount = 0;
    
    // Property to access the singleton instance
    public static ShopPanel Instance
    {
        get
        {
            return instance;
        }
    }

    /// <summary>
    /// The first ShopPanel to wake becomes the shared instance, and later ones destroy their
    /// GameObject. The ads page is the active page until SetNoAdsButtons changes it.
    /// </summary>
    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(this.gameObject);
        }

        activeShopPanel = ShopPanelAdsActiveVersion; //set default page as ads version.
    }

    private void OnEnable()
    {
        frameCount = 0;
        SetNoAdsButtons(IAPManager.Instance.HasPurchasedProduct(IAPManager.ProductTypes.NOADS));
        IAPManager.Instance.SetProductPrice();
        GameEventManager.Instance.Raise(null, EventTypes.IAP_PANEL_OPENED);
    }

    public void Open()
    {
        gameObject.SetActive(true);
    }

    string Rewarded100PlacementName;
    [SerializeField]
    public GameObject LoadingPanel;

    public void Update()
    {
        // Counts 1 to 3 run the block below, so each opening requests the ad three times and keeps
        // the third placement name.
        frameCount++;

        // We ensure that update is executed more than a certain number of times to ensure that the reward video has been loaded before the panel opens.
        if (frameCount == 1 || frameCount == 2 || frameCount == 3)
        {
            Rewarded100PlacementName = LionAnalytics.InvokeAnalyticsEvent("F_Rewarded100");
            AdsManager.Instance.LoadAds(AdsManager.AdsTypes.REWARD);
        }
    }

    public ShopPanelTypeBase GetActiveShopPanelType()
    {
        return activeShopPanel;
    }

    public void SetNoAdsButtons(bool isPurchaed)
    {
        // Exactly one page stays active: true shows the ads-removed page, false shows the ads
        // page.
        if (isPurchaed)
        {
            ShopPanelAdsActiveVersion.gameObject.SetActive(false);
            shopPanelAdsRemovedVersion.gameObject.SetActive(true);
            activeShopPanel = shopPanelAdsRemovedVersion;
        }
        else
        {
            ShopPanelAdsActiveVersion.gameObject.SetActive(true);
            shopPanelAdsRemovedVersion.gameObject.SetActive(false);
            activeShopPanel = ShopPanelAdsActiveVersion;
        }
    }

    public void OnClickCloseButton()
    {
        gameObject.SetActive(false);
    }

    public void ShowLoading(bool isShow)
    {
        LoadingPanel.SetActive(isShow);
    }

    public void ShopOpenButtonBlink(object parameters)
    {
        // Killing the previous loop first keeps repeated calls from stacking pulses on the same
        // button.
        if(shopOpenButtonTween != null)
        {
            shopOpenButtonTween.Kill();
            shopOpenButtonTween = null;
        }

        // Resetting to scale 1 makes every pulse run from 1 to 1.1 and back, 0.8 seconds each way,
        // even if the old tween stopped mid-scale.
        ShopPanelOpenButton.localScale = new Vector3(1f, 1f, 1f);

        // Start blinking animation
        shopOpenButtonTween = ShopPanelOpenButton.DOScale(Vector3.one * 1.1f, 0.8f)
                .SetEase(Ease.InOutSine) // Use an ease type (optional)
                .SetLoops(-1, LoopType.Yoyo) // Infinite loop that repeats scaling up and down
                .SetAutoKill(false);
    }

    DG.Tweening.Tween shopOpenButtonTween;


    // 100 Coins
    public virtual void OnRewardedButtonClicked()
    {
        var result = LionAnalytics.D_Clicked("F_Rewarded100");
        result.additional.placement = Rewarded100PlacementName;// we can use this property  to track that which ad shown on which placement   

        // Hiding the panel means the next activation resets frameCount and requests the ad again.
        AdsManager.Instance.OnRewardedReceivedReward.AddListener(OnRewardedCompleted);
        AdsManager.Instance.OnRewardedDismissed.AddListener(OnRewardedClosed);
        Sequence mySequence = DOTween.Sequence();

        mySequence.AppendCallback(() =>
            {
                AdsManager.Instance.ShowAds(AdsManager.AdsTypes.REWARD, result.additional.placement);
            })
            .AppendInterval(0.8f)
            .AppendCallback(() => { gameObject.SetActive(false); });
    }
    
    private void OnRewardedCompleted()
    {
        OnRewardedClosed();
        //on user earn reward
        MoneyManager.Instance.ChangeMoneyAmount(100f);
        SendRewardedEvent();
    }

    private void OnRewardedClosed()
    {
        //on user skips or closes ad early
        AdsManager.Instance.OnRewardedReceivedReward.RemoveListener(OnRewardedCompleted);
        AdsManager.Instance.OnRewardedDismissed.RemoveListener(OnRewardedClosed);
    }

    /// <summary>
    /// Sent by the completed handler alone, so the 100 reward is logged only for an ad watched to
    /// the end.
    /// </summary>
    private void SendRewardedEvent()
    {
        LionAnalyticsEvent rewardedEvent = LionAnalyticsEvent.Create(LionAnalyticsConstants.F_Rewarded)
        .WithAdType(LionAnalyticsConstants.Rewarded)
        .WithAdNetwork("IronSource")
        .WithAdUnitId("")
        .WithFixedRewarded(100);

        LionAnalytics.GameEvent(rewardedEvent);
    }
}
