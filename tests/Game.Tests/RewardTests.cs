using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RewardTests : GameTestBase
    {
        /// <summary>The game scene, past the first rewarded ad's capping.</summary>
        private void LoadGameSceneForAds()
        {
            LoadGameScene();
            Engine.Run(40f);
        }

        [Fact]
        public void FreeCoinsAndEnergyRefillButtonsGiveTheirRewardsThroughTheAd()
        {
            LoadGameSceneForAds();
            int received = 0;
            GameEventManager.Instance.Subscribe(EventTypes.REWARDED_AD_RECEIVED, _ => received++);
            float money = GlobalVariables.GameData.UserMoneyAmount;
            EnergyController.Instance.ConsumeEnergy();
            int energy = EnergyController.Instance.GetCurrentEnergyAmount();

            Assert.True(Commands.Click("Free100CoinsButton"));
            Assert.Equal(money + 100, GlobalVariables.GameData.UserMoneyAmount);

            Assert.True(Commands.Click("EnergyRanOutRewardEnergyButton"));
            Assert.Equal(energy + GlobalVariables.FirebaseRemoteConfigData.EnergySetup.EnergyRefillRV, EnergyController.Instance.GetCurrentEnergyAmount());
            Assert.Equal(2, received);
        }

        [Fact]
        public void DoubleMoneyIconFollowsTheSkipItCouponCount()
        {
            LoadGameScene();
            UnityEngine.UI.Image icon = Commands.Find("EarnDoubleMoneyButton").GetComponent<UnityEngine.UI.Image>();

            GameEventManager.Instance.Raise(new SkipItsCouponAmountChangedEventParameters { IsSkipItsSystemActive = true, SkipItsCouponCount = 3 }, EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED);
            Assert.Equal("Get2xRewardWithSkipIts", icon.sprite.name);
            GameEventManager.Instance.Raise(new SkipItsCouponAmountChangedEventParameters { IsSkipItsSystemActive = true, SkipItsCouponCount = 0 }, EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED);
            Assert.Equal("Get2xRewardWithRewardedAd", icon.sprite.name);
        }

        [Fact]
        public void CheckPointButtonGivesTheRewardMultipliedAndHides()
        {
            LoadGameSceneForAds();
            float money = GlobalVariables.GameData.UserMoneyAmount;
            GamePlayUIController.Instance.OpenCheckPointPanel(5);
            Engine.Frame();

            Assert.True(Commands.Click("CheckPointRewardMultiplierButton"));
            Assert.Equal(money + 200, GlobalVariables.GameData.UserMoneyAmount);
            Assert.Null(Commands.Find("CheckPointRewardMultiplierButton"));
        }

        [Fact]
        public void CoinOfferAfterATargetGivesCoinsThroughTheAdOrRunsOut()
        {
            LoadGameSceneForAds();
            SlotSystem slot = TableManager.Instance.GetCurrentActiveTable().GetSlotController().SlotSystems[0];
            slot.offerSlotCoinConditionGiveChanceOperator = 100;
            int offered = 0, added = 0, removed = 0;
            GameEventManager.Instance.Subscribe(EventTypes.EXTRA_COIN_OFFERED, _ => offered++);
            GameEventManager.Instance.Subscribe(EventTypes.EXTRA_COIN_ADDED, _ => added++);
            GameEventManager.Instance.Subscribe(EventTypes.EXTRA_COIN_OFFER_REMOVED, _ => removed++);
            int coins = slot.GetSlotOpened().GetAllAttachedCoins().Count;

            slot.PanelController.ChangeTargetReachPanelActive(true);
            SceneSingleton.isTargetReached = true;
            slot.GetSlotOpened().CoinOfferActivationAfterTargetReach(0, 2);
            Assert.Equal(1, offered);
            Assert.True(Commands.Click("FreeAdIcon"));
            Engine.Run(2f);
            Assert.Equal(1, added);
            Assert.Equal(1, removed);
            Assert.Equal(coins + 2, slot.GetSlotOpened().GetAllAttachedCoins().Count);
            Assert.Null(Commands.Find("FreeAdIcon"));

            slot.PanelController.ChangeTargetReachPanelActive(true);
            slot.GetSlotOpened().CoinOfferActivationAfterTargetReach(0, 2);
            Assert.Equal(2, offered);
            Engine.Run(5f);
            Assert.Equal(2, removed);
            Assert.Equal(1, added);
            Assert.Null(Commands.Find("FreeAdIcon"));
            SceneSingleton.isTargetReached = false;
        }
    }
}
