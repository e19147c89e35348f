using System.Reflection;
using Player;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    public class ShopTests : GameTestBase
    {
        // What a store does when a payment goes through: the product gets its receipt and is handed to ProcessPurchase.
        private static Product Paid(string id)
        {
            var store = (IStoreController)typeof(IAPManager).GetField("m_StoreController", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(IAPManager.Instance);
            Product product = store.products.WithID("com.example.tileraza." + id);
            product.transactionID = "test-" + id;
            product.receipt = "paid by the test";
            return product;
        }

        private static string Text(string name) { return Commands.Find(name).GetComponent<TMPro.TextMeshProUGUI>().text; }

        [Fact]
        public void ShopButtonOpensTheShopWithTheStorePrices()
        {
            LoadGameScene();
            int opened = 0;
            GameEventManager.Instance.Subscribe(EventTypes.IAP_PANEL_OPENED, p => opened++);

            Assert.True(Commands.Click("ShopButton"));
            Assert.NotNull(Commands.Find("Shop"));
            Assert.Equal("$4.99", Text("NoAdsButton/Cost"));
            Assert.Equal("$2.99", Text("EnergyPack2Button/Cost"));
            Assert.Equal(1, opened);
        }

        [Fact]
        public void DeclinedPurchaseGivesNothingAndTheShopStaysOpen()
        {
            LoadGameScene();
            Commands.Click("ShopButton");
            int money = MoneyManager.Instance.GetMoneyAmount(), energy = EnergyController.Instance.GetCurrentEnergyAmount();

            Assert.True(Commands.Click("OnlyCoinsButton"));
            Assert.True(Commands.Click("EnergyPack1Button"));
            Assert.True(Commands.Click("NoAdsButton"));
            Engine.Run(1f);

            Assert.Equal(money, MoneyManager.Instance.GetMoneyAmount());
            Assert.Equal(energy, EnergyController.Instance.GetCurrentEnergyAmount());
            Assert.False(AdsManager.Instance.IsNoAdsBought());
            Assert.NotNull(Commands.Find("Shop"));
        }

        [Fact]
        public void PaidPurchaseGivesItsContentAndNoAdsSwitchesThePage()
        {
            LoadGameScene();
            int money = MoneyManager.Instance.GetMoneyAmount(), energy = EnergyController.Instance.GetCurrentEnergyAmount();
            IAPEventParameters purchase = null;
            GameEventManager.Instance.Subscribe(EventTypes.IAP_PURCHEASE, p => purchase = (IAPEventParameters)p);

            string[] lines = AnalyticsTests.Lines(() => IAPManager.Instance.ProcessPurchase(new PurchaseEventArgs(Paid("justcoins"))));
            Assert.Equal(money + 500, MoneyManager.Instance.GetMoneyAmount());
            Assert.Equal("com.example.tileraza.justcoins", purchase.IAPType);
            Assert.Contains("[analytics] Adjust purchase revenue=0.99 currency=USD", lines);

            IAPManager.Instance.ProcessPurchase(new PurchaseEventArgs(Paid("energypack02")));
            Assert.Equal(energy + 30, EnergyController.Instance.GetCurrentEnergyAmount());

            IAPManager.Instance.ProcessPurchase(new PurchaseEventArgs(Paid("noads")));
            Assert.True(AdsManager.Instance.IsNoAdsBought());
            Commands.Click("ShopButton");
            Assert.NotNull(Commands.Find("CoinPack1Button"));
            Assert.Null(Commands.Find("NoAdsButton"));
        }

        [Fact]
        public void RestoreGivesBackOnlyTheNonConsumablesTheStoreReports()
        {
            LoadGameScene();
            int money = MoneyManager.Instance.GetMoneyAmount();
            IAPManager.Instance.Restore();
            Assert.Equal(money, MoneyManager.Instance.GetMoneyAmount());

            Paid("noads_coins");
            Paid("justcoins");
            IAPManager.Instance.Restore();
            Assert.Equal(money + 1000, MoneyManager.Instance.GetMoneyAmount());
        }

        [Fact]
        public void WatchingTheShopAdCreditsOneHundredCoinsOnce()
        {
            LoadGameScene();
            Engine.Run(40f);
            Commands.Click("ShopButton");
            int money = MoneyManager.Instance.GetMoneyAmount();

            Assert.True(Commands.Click("Rewarded100Button"));
            Engine.Run(1f);
            Assert.Equal(money + 100, MoneyManager.Instance.GetMoneyAmount());
            Assert.Null(Commands.Find("Shop"));

            AdsManager.Instance.ShowAds(AdsManager.AdsTypes.REWARD, "other");
            Assert.Equal(money + 100, MoneyManager.Instance.GetMoneyAmount());
        }
    }
}
