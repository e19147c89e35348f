using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AdsTests : GameTestBase
    {
        private const string Setup = "\"InterstitialAdsSetup\": \"{\\\"MaxIdleTimer\\\":30,\\\"PassedTimeAfterLastAdShowLimit\\\":60,\\\"RequiredMergeCountAfterAdShowInterstitial\\\":[3,5],\\\"RequiredTimePassAfterLastAdShow\\\":[60,90]}\"";

        private void StartWithRemoteConfig(string json)
        {
            string file = Path.Combine(DataDir, "remote.json");
            Directory.CreateDirectory(DataDir);
            File.WriteAllText(file, json);
            Environment.SetEnvironmentVariable("GAME_REMOTE_CONFIG", file);
            Restart();
            LoadGameScene();
        }

        [Fact]
        public void RewardedAdIsCappedAtFirstThenGivesItsReward()
        {
            LoadGameScene();
            int rewards = 0;
            AdsManager.Instance.OnRewardedReceivedReward.AddListener(() => rewards++);

            string[] capped = AnalyticsTests.Lines(() => AdsManager.Instance.ShowAds(AdsManager.AdsTypes.REWARD, "test"));
            Assert.Contains("[analytics] Firebase RAd_Capping", capped);
            Assert.Equal(0, rewards);

            AdsManager.Instance.ShowAds(AdsManager.AdsTypes.REWARD, "test");
            Assert.Equal(1, rewards);
            Assert.True(AdsManager.Instance.IsAdsReady(AdsManager.AdsTypes.REWARD));
        }

        [Fact]
        public void InterstitialIsHeldBackInTheFirstMinuteThenShows()
        {
            StartWithRemoteConfig("{\"IsInterstitialActive\": \"true\", " + Setup + "}");
            string[] early = AnalyticsTests.Lines(() => AdsManager.Instance.ShowAds(AdsManager.AdsTypes.INTERSTITIAL, "merge"));
            Assert.Contains("[analytics] Firebase IAd_Capping", early);
            Assert.DoesNotContain(early, l => l.Contains("adFormat=INTER"));

            string[] later = AnalyticsTests.Lines(() => Engine.Run(55f));
            Assert.Single(later, l => l.StartsWith("[analytics] Facebook AppLovin_AdRevenue") && l.Contains("adFormat=INTER"));

            string[] again = AnalyticsTests.Lines(() => AdsManager.Instance.ShowAds(AdsManager.AdsTypes.INTERSTITIAL, "merge"));
            Assert.Single(again, l => l.Contains("adFormat=INTER"));
        }

        [Fact]
        public void EachAdImpressionReportsItsRevenueOnce()
        {
            StartWithRemoteConfig("{\"IsInterstitialActive\": \"true\", " + Setup + "}");
            Engine.Run(61f);
            Func<string[], string, int> revenue = (lines, format) => lines.Count(l => l.StartsWith("[analytics] Facebook AppLovin_AdRevenue") && l.Contains("adFormat=" + format));

            Assert.Equal(1, revenue(AnalyticsTests.Lines(() => AdsManager.Instance.ShowAds(AdsManager.AdsTypes.REWARD, "test")), "REWARDED"));
            MaxSdkBase.AdInfo clicked = new MaxSdkBase.AdInfo { AdFormat = "INTER" };
            Assert.Equal(1, revenue(AnalyticsTests.Lines(() => { AdsManager.Instance.ShowAds(AdsManager.AdsTypes.INTERSTITIAL, "merge"); MaxSdkCallbacks.Interstitial.OnAdClickedEvent("inter", clicked); }), "INTER"));
            MaxSdkBase.AdInfo banner = new MaxSdkBase.AdInfo { AdFormat = "BANNER" };
            Assert.Equal(1, revenue(AnalyticsTests.Lines(() =>
            {
                MaxSdkCallbacks.Banner.OnAdLoadedEvent("banner", banner);
                MaxSdkCallbacks.Banner.OnAdClickedEvent("banner", banner);
                MaxSdkCallbacks.Banner.OnAdRevenuePaidEvent("banner", banner);
            }), "BANNER"));
        }

        [Fact]
        public void InterstitialIsNotShownWhenBlocked()
        {
            StartWithRemoteConfig("{\"IsInterstitialActive\": \"false\", " + Setup + "}");
            Engine.Run(60f);
            string[] lines = AnalyticsTests.Lines(() => { AdsManager.Instance.ShowAds(AdsManager.AdsTypes.INTERSTITIAL, "merge"); Engine.Run(60f); });

            Assert.True(InterstitialConditions.InterstitialBlockCondition());
            Assert.DoesNotContain(lines, l => l.Contains("adFormat=INTER") || l.Contains("IAd_Capping"));
        }

        [Fact]
        public void ShowConditionsFollowTheSetupThresholds()
        {
            StartWithRemoteConfig("{\"IsInterstitialActive\": \"true\", " + Setup + "}");
            Assert.False(InterstitialConditions.InterstitialBlockCondition());

            Assert.False(InterstitialConditions.GetInterstitialShowFirstCondition(0, 2, false));
            Assert.True(InterstitialConditions.GetInterstitialShowFirstCondition(0, 3, false));
            Assert.False(InterstitialConditions.GetInterstitialShowFirstCondition(1, 4, false));
            Assert.True(InterstitialConditions.GetInterstitialShowFirstCondition(7, 5, false));

            Assert.False(InterstitialConditions.GetInterstitialShowSecondCondition(1, 89f, false));
            Assert.True(InterstitialConditions.GetInterstitialShowSecondCondition(1, 90f, false));
            Assert.False(InterstitialConditions.GetInterstitialShowThirdCondition(1, 59f, false));
            Assert.True(InterstitialConditions.GetInterstitialShowThirdCondition(1, 60f, false));

            Assert.True(InterstitialConditions.GetInterstitialShowFourthCondition(0, 0, false));
            Assert.False(InterstitialConditions.GetInterstitialShowFourthCondition(0, 2, false));

            Assert.False(InterstitialConditions.GetInterstitialShowFifthCondition(0, 29f, false, false));
            Assert.True(InterstitialConditions.GetInterstitialShowFifthCondition(0, 30f, false, false));
            Assert.True(InterstitialConditions.GetInterstitialShowFifthCondition(0, 1f, true, false));
        }

        // Merges slot 0's top run (a merge of 1s pays 3 x 10^2) and gives the money it earned.
        private static int MergePay()
        {
            int money = MoneyManager.Instance.GetMoneyAmount();
            SlotSystem slot = TableManager.Instance.GetCurrentActiveTable().GetSlotController().SlotSystems[0];
            slot.GetSlotOpened().GetAllAttachedCoins().ForEach(x => x.DestroyYourself());
            var points = slot.GetSlotOpened().GetEmptySlotPlacePoints();
            for (int i = 0; i < 2; i++)
            {
                Vector3 velocity = Vector3.zero;
                CoinManagerOpened.Instance.CreateCoin(1).SetSpawnedCoinInformation(points[i].transform.position, ref velocity, slot, points[i], 0f);
            }
            Engine.Run(1f);
            slot.GetSlotOpened().Merge(0);
            Engine.Run(3f);
            return MoneyManager.Instance.GetMoneyAmount() - money;
        }

        [Fact]
        public void DoubleMoneyButtonDoublesEarningsForSixtySeconds()
        {
            LoadGameScene();
            Engine.Run(40f);
            int activated = 0, deactivated = 0;
            GameEventManager.Instance.Subscribe(EventTypes.MONEY_2X_ACTIVATED, p => activated++);
            GameEventManager.Instance.Subscribe(EventTypes.MONEY_2X_DEACTIVATED, p => deactivated++);

            string[] lines = AnalyticsTests.Lines(() => Commands.Click("EarnDoubleMoneyButton"));
            Assert.Equal(2f, GlobalVariables.EarningMoneyMultiplierValue);
            Assert.Equal(1, activated);
            Assert.Contains(lines, l => l.Contains("slot_active_x2"));
            Assert.Equal(600, MergePay());
            Engine.Run(30f);
            Assert.True(Commands.Click("EarnDoubleMoneyButton"));
            Assert.Equal(1, activated);

            Engine.Run(31f);
            Assert.Equal(1f, GlobalVariables.EarningMoneyMultiplierValue);
            Assert.Equal(1, deactivated);
            Assert.Equal(300, MergePay());
        }

        private static string Row(string name)
        {
            return Commands.Find("InterstitialConditionsPanel/" + name).GetComponent<TMPro.TMP_Text>().text;
        }

        [Fact]
        public void InterstitialAtALevelEndFollowsItsConditionsAfterItsPanel()
        {
            LoadGameScene();
            Engine.Run(40f);
            Assert.True(Commands.Click("EarnDoubleMoneyButton"));
            Engine.Run(61f);
            Assert.True(Commands.Click("DealButton"));
            Engine.Run(2f);
            MergePay();
            MergePay();
            GlobalVariables.CurrentLevelData.SetTargetList(new System.Collections.Generic.List<Target> { new Target { TargetCoinIndex = 2 } });
            MergePay();
            PlayerData player = GlobalVariables.GameData.Player;
            Assert.Equal(new[] { 1, 1, 3, 0 }, new[] { player.RV_Count, player.DealCount, player.MergeCount, player.Inter_Count });

            string[] before = AnalyticsTests.Lines(() => Commands.Click("ContinueButton"));
            Assert.True(GamePlayUIController.Instance.BeforeInterstitialShowPanel.gameObject.activeInHierarchy);
            Assert.DoesNotContain(before, l => l.Contains("adFormat=INTER"));
            string[] shown = AnalyticsTests.Lines(() => Engine.Run(2f));
            Assert.Contains(shown, l => l.Contains("adFormat=INTER"));
            Assert.Contains(shown, l => l.Contains("interstitial_showed"));
            Assert.False(GamePlayUIController.Instance.BeforeInterstitialShowPanel.gameObject.activeSelf);
            Assert.Equal(1, LevelManager.Instance._levelIndex);
            Assert.Equal(1, new EvraZo.SaveLoadManager.DataManagerFacade().Load<GameData>().Player.Inter_Count);

            Assert.True(Commands.Click("InterstitialsInfoButton"));
            Assert.Equal(new[] { "1 / 1", "5", "0", "1 / 90", "1 / 60" },
                new[] { "showedInterstitialCountText", "currentTargetText", "mergeCountText", "passedtimeAfterLastAdShowText1", "passedtimeAfterLastAdShowText2" }.Select(Row));
            Assert.EndsWith(" / 30", Row("maxIdleTimerText"));
            Assert.NotEqual("", Row("readyToMergeSlotText"));
        }

        [Fact]
        public void FreeCoinsButtonHidesWhenSkipItCouponsArrive()
        {
            LoadGameScene();
            GameObject button = Commands.Find("Free100CoinsButton");
            GameEventManager.Instance.Raise(new SkipItsCouponAmountChangedEventParameters { IsSkipItsSystemActive = true, SkipItsCouponCount = 0 }, EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED);
            Assert.True(button.activeSelf);

            GameEventManager.Instance.Raise(new SkipItsCouponAmountChangedEventParameters { IsSkipItsSystemActive = true, SkipItsCouponCount = 2 }, EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED);
            Assert.False(button.activeSelf);
            Assert.Equal("Free100CoinWithSkipIts", button.GetComponent<UnityEngine.UI.Image>().sprite.name);
        }

        [Fact]
        public void BannerIsCreatedAtStart()
        {
            LoadGameScene();
            Assert.True(AdsManager.Instance.IsAdsReady(AdsManager.AdsTypes.BANNER));
        }

        [Theory]
        [InlineData("true", 1)]
        [InlineData("false", 0)]
        public void BannerIsShownInPlayWhenTheRemoteConfigHasItOn(string active, int shown)
        {
            TextWriter old = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { StartWithRemoteConfig("{\"IsBannerAdsActive\": \"" + active + "\"}"); }
            finally { Console.SetOut(old); }
            string[] lines = output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
            Assert.Contains("MAX banner hidden: YOUR_BANNER_AD_UNIT_ID", lines);
            Assert.Equal(shown, lines.Count(l => l == "MAX banner shown: YOUR_BANNER_AD_UNIT_ID"));
        }
    }
}
