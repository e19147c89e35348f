using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

namespace Game.Tests
{
    public class EventManagerTests : GameTestBase
    {
        [Fact]
        public void EventsGoToTheSdksTheFlagsTurnOn()
        {
            LoadGameScene();
            EventManager.Instance.UseAdjust = false;

            string[] lines = AnalyticsTests.Lines(() =>
            {
                EventManager.Instance.SendCustomEvent("shop_opened", new Dictionary<string, object>() { { "level", 3 } });
                EventManager.Instance.SendProgressionEvent(EventManager.ProgressionTypes.COMPLETE, 3);
            });

            Assert.Equal(new[] {
                "[analytics] GameAnalytics design:shop_opened level=3",
                "[analytics] ByteBrew shop_opened {\"level\":3}",
                "[analytics] GameAnalytics progression:Complete 3",
                "[analytics] ByteBrew LevelStart_3" }, lines);
        }

        [Fact]
        public void NewInstallIsSentOnceAndAttributionAfterAdjustStarts()
        {
            string[] first = AnalyticsTests.Lines(LoadGameScene);
            Restart();
            string[] second = AnalyticsTests.Lines(LoadGameScene);

            Assert.Contains(first, l => l.StartsWith("[analytics] GameAnalytics design:new_install"));
            Assert.DoesNotContain(second, l => l.Contains("new_install") || l.Contains("upgrade"));
            Assert.Contains("[analytics] GameAnalytics design:attribution tracker=Organic network=Organic campaign=", second);
        }

        [Fact]
        public void PurchaseIsVerifiedThenTrackedWithItsReceiptStatus()
        {
            LoadGameScene();
            var paid = new Product(new ProductDefinition("coins_1"), new ProductMetadata(2.5m, "EUR")) { transactionID = "t1", receipt = "r1" };
            var unreceipted = new Product(new ProductDefinition("coins_1"), new ProductMetadata(2.5m, "EUR")) { transactionID = "t2" };

            string[] lines = AnalyticsTests.Lines(() =>
            {
                AdjustIntegration.Instance.ProcessPurchase(new PurchaseEventArgs(paid), 500, "coins");
                AdjustIntegration.Instance.ProcessPurchase(new PurchaseEventArgs(unreceipted), 500, "coins");
            });

            Assert.Equal(new[] {
                "[analytics] Adjust verifyPurchase productId=coins_1 transactionId=t1",
                "[analytics] Adjust purchase revenue=2.5 currency=EUR transactionId=t1",
                "[analytics] Adjust iap_purchase earned_money=500 purchase_name=coins purchase_location=shop product_id=coins_1 receipt_status=NoValidation revenue=2.5 currency=EUR transactionId=t1",
                "[analytics] Adjust verifyPurchase productId=coins_1 transactionId=t2",
                "[analytics] Adjust iap_purchase earned_money=500 purchase_name=coins purchase_location=shop product_id=coins_1 receipt_status=Invalid revenue=2.5 currency=EUR transactionId=t2" }, lines);
        }
    }
}
