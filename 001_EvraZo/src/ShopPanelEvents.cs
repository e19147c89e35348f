/*
 * Gives UI objects one public method per purchasable product that forwards straight to the
 * IAPManager singleton; the purchase result is handled in IAPManager, not here. BuyCoinPack1
 * starts the same product as BuyOnlyCoins.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Garrero;
using DG.Tweening;
using Facebook.Unity;

/// <summary>
/// Every method reads IAPManager.Instance without a null check, so an IAPManager must have run
/// Awake before any of these are called.
/// </summary>
public class ShopPanelEvents : MonoBehaviour
{
    public void BuyNoAdsCoins()
    {
        IAPManager.Instance.BuyNoAdsCoins();

    }

    public void BuyNoAdsGoldCoins()
    {
        IAPManager.Instance.BuyNoAdsGoldCoins();

    }

    public void BuyNoAds()
    {
        IAPManager.Instance.BuyNoAds();
    }

    public void BuyOnlyCoins()
    {
        IAPManager.Instance.BuyOnlyCoins();
    }

    public void BuyOnlyCoins2()
    {
        IAPManager.Instance.BuyOnlyCoins2();
    }

    public void BuyOnlyCoins3()
    {
        IAPManager.Instance.BuyOnlyCoins3();
    }

    public void BuyCoinPack1()
    {
        IAPManager.Instance.BuyOnlyCoins();
    }

    public void BuyEnergyPack1(int iapfrom)
    {
        IAPManager.Instance.BuyEnergyPack1();
    }

    public void BuyEnergyPack2()
    {
        IAPManager.Instance.BuyEnergyPack2();
    }

    public void BuyEnergyPack3()
    {
        IAPManager.Instance.BuyEnergyPack3();
    }

    public void BuyEnergyPack4()
    {
        IAPManager.Instance.BuyEnergyPack4();
    }

    public void BuySkipItPack1()
    {
        IAPManager.Instance.BuySkipItPack1();
    }

    public void BuySkipItPack2()
    {
        IAPManager.Instance.BuySkipItPack2();
    }
}
