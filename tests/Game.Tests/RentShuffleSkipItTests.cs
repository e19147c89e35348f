using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RentShuffleSkipItTests : GameTestBase
    {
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
        public void CouponIsSpentInPlaceOfAnAdAndTheCountSurvivesARestart()
        {
            StartWithRemoteConfig("{\"SkipItsActive\": \"true\"}");
            Assert.True(SkipItController.Instance.IsSkipItActive());
            SkipItController.Instance.ChangeSkipItCouponCount(2);

            Assert.True(Commands.Click("EarnDoubleMoneyButton"));
            Assert.Equal(2f, GlobalVariables.EarningMoneyMultiplierValue);
            Assert.Equal(1, SkipItController.Instance.GetSkipItCouponCount());

            Restart();
            LoadGameScene();
            Assert.Equal(1, SkipItController.Instance.GetSkipItCouponCount());
            Assert.Equal("1", Commands.Find("SkipItsCouponText").GetComponent<TMPro.TextMeshProUGUI>().text);
        }
    }
}
