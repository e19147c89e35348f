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

            Assert.True(Commands.Click("CheckPointRewardMultiplierButton"));
            Assert.Equal(money + 200, GlobalVariables.GameData.UserMoneyAmount);
            Assert.Null(Commands.Find("CheckPointRewardMultiplierButton"));
        }
    }
}
