/*
 * The pop-ups the HUD and the energy panel ask for: the shop (coin and IAP packs are both in the shop
 * panel), the interstitial shown before an offer, the rewarded video whose reward runs what follows,
 * and the note that no rewarded ad can be shown.
 */
using UnityEngine;
using UnityEngine.Events;

public class UIPopUpController : MonoBehaviour
{
    private static UIPopUpController instance;
    public static UIPopUpController Instance { get { return instance; } }

    private UnityAction onRewardVideoWatched;

    private void Awake()
    {
        instance = this;
        AdsManager.Instance.OnRewardedReceivedReward.AddListener(RewardVideoWatched);
    }

    public void ShowCoinShopPopUp()
    {
        GamePlayUIController.Instance.ShopPanel.Open();
    }

    public void ShowIAPShopPopUp()
    {
        GamePlayUIController.Instance.ShopPanel.Open();
    }

    public void BeforeInterstitialShow(UnityAction onShowed, string placementName, string adName)
    {
        if (AdsManager.Instance.CanShowInterstitial()) AdsManager.Instance.ShowAds(AdsManager.AdsTypes.INTERSTITIAL, placementName);
        onShowed();
    }

    public void ShowRewardVideo(UnityAction onWatched)
    {
        if (!AdsManager.Instance.IsAdsReady(AdsManager.AdsTypes.REWARD)) { ShowNoRewardAdsPopUp(); return; }
        onRewardVideoWatched = onWatched;
        AdsManager.Instance.ShowAds(AdsManager.AdsTypes.REWARD, "RefillPopUp");
    }

    private void RewardVideoWatched()
    {
        UnityAction watched = onRewardVideoWatched;
        onRewardVideoWatched = null;
        watched?.Invoke();
    }

    public void ShowNoRewardAdsPopUp()
    {
        InfoPanelController.Instance.CreateAdsCanNotPlayedPanel();
    }
}
