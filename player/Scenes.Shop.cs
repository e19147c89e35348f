// The game scene's shop: IAPManager with the content of its packs, the shop open button and the shop
// panel "Shop" (closed at start) with its two pages (ads on, ads removed): a buy button with its
// price text per product, the watch-an-ad-for-100-coins button and the close button.
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildShop()
        {
            IAPManager iap = Create("IAPManager").AddComponent<IAPManager>();
            iap.CoinPackAmounts = new[] { 1000, 5000, 500, 1500, 5000 };
            iap.EnergyPackAmounts = new[] { 10, 30, 60, 120 };

            GameObject canvas = Create("ShopCanvas");
            canvas.AddComponent<Canvas>();
            GameObject shop = Create("Shop", canvas.transform);
            shop.SetActive(false);
            ShopPanel panel = shop.AddComponent<ShopPanel>();
            ShopPanelEvents events = shop.AddComponent<ShopPanelEvents>();
            panel.Canvas = canvas.transform;
            panel.LoadingPanel = Create("Loading", shop.transform);
            panel.LoadingPanel.SetActive(false);
            ShopButton("ShopCloseButton", shop.transform, panel.OnClickCloseButton);
            SetField(panel, "ShopPanelOpenButton", ShopButton("ShopButton", canvas.transform, panel.Open).transform);

            ShopPanelAdsActiveVersion ads = ShopPage<ShopPanelAdsActiveVersion>("ShopPanelAds", shop.transform, events);
            ads.NoAdsCostText = ShopPrice("NoAdsButton", ads.ShopBackgroundPanel, events.BuyNoAds);
            ads.NoAdsCoinsCostText = ShopPrice("NoAdsCoinsButton", ads.ShopBackgroundPanel, events.BuyNoAdsCoins);
            ads.NoAdsGoldCoinsCostText = ShopPrice("NoAdsGoldCoinsButton", ads.ShopBackgroundPanel, events.BuyNoAdsGoldCoins);
            ads.OnlyCoinsCostText = ShopPrice("OnlyCoinsButton", ads.ShopBackgroundPanel, events.BuyOnlyCoins);
            ShopButton("Rewarded100Button", ads.ShopBackgroundPanel, panel.OnRewardedButtonClicked);
            panel.ShopPanelAdsActiveVersion = ads;

            ShopPanelAdsRemovedVersion removed = ShopPage<ShopPanelAdsRemovedVersion>("ShopPanelRemovedAds", shop.transform, events);
            removed.CoinPack1CostText = ShopPrice("CoinPack1Button", removed.ShopBackgroundPanel, events.BuyCoinPack1);
            removed.CoinPack2CostText = ShopPrice("CoinPack2Button", removed.ShopBackgroundPanel, events.BuyOnlyCoins2);
            removed.CoinPack3CostText = ShopPrice("CoinPack3Button", removed.ShopBackgroundPanel, events.BuyOnlyCoins3);
            removed.RemovedAdsRewarded100Button = ShopButton("RemovedAdsRewarded100Button", removed.ShopBackgroundPanel, panel.OnRewardedButtonClicked).GetComponent<Button>();
            panel.shopPanelAdsRemovedVersion = removed;
        }

        // A page with its background panel and the energy and skip-it packs both pages sell.
        private static T ShopPage<T>(string name, Transform parent, ShopPanelEvents events) where T : ShopPanelTypeBase
        {
            GameObject page = Create(name, parent);
            page.SetActive(false);
            T type = page.AddComponent<T>();
            type.ShopBackgroundPanel = Create("ShopBackgroundPanel", page.transform).transform;
            type.EnergyPack1CostText = ShopPrice("EnergyPack1Button", type.ShopBackgroundPanel, () => events.BuyEnergyPack1((int)IAPFrom.ShopPanel));
            type.EnergyPack2CostText = ShopPrice("EnergyPack2Button", type.ShopBackgroundPanel, events.BuyEnergyPack2);
            type.EnergyPack3CostText = ShopPrice("EnergyPack3Button", type.ShopBackgroundPanel, events.BuyEnergyPack3);
            type.EnergyPack4CostText = ShopPrice("EnergyPack4Button", type.ShopBackgroundPanel, events.BuyEnergyPack4);
            type.SkipItPack1CostText = ShopPrice("SkipItPack1Button", type.ShopBackgroundPanel, events.BuySkipItPack1);
            type.SkipItPack2CostText = ShopPrice("SkipItPack2Button", type.ShopBackgroundPanel, events.BuySkipItPack2);
            return type;
        }

        private static GameObject ShopButton(string name, Transform parent, UnityAction onClick)
        {
            GameObject button = Create(name, parent);
            button.AddComponent<Button>().onClick.AddListener(onClick);
            return button;
        }

        // A product's buy button with its price text.
        private static TextMeshProUGUI ShopPrice(string name, Transform parent, UnityAction onClick)
        {
            return Create("Cost", ShopButton(name, parent, onClick).transform).AddComponent<TextMeshProUGUI>();
        }
    }
}
