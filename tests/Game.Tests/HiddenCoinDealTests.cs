using System;
using System.IO;
using System.Linq;
using Xunit;

namespace Game.Tests
{
    public class HiddenCoinDealTests : GameTestBase
    {
        private static int HiddenCoinsOnPoints()
        {
            return SlotController.Instance.SlotSystems.Where(x => x.IsValidSlotType(SlotType.SlotOpened)).Sum(x => x.GetSlotOpened().GetAllHiddenCoins().Count);
        }

        [Fact]
        public void AfterTheSetNumberOfOpenedSlotsADealHidesCoinsUpToItsCount()
        {
            string file = Path.Combine(DataDir, "remote.json");
            Directory.CreateDirectory(DataDir);
            File.WriteAllText(file, "{\"DealHiddenCoinAfterSlotX\": 1, \"PercentageOfHiddenCoinDeal\": 100, \"MaxHiddenCoinCountWithDeal\": 2}");
            Environment.SetEnvironmentVariable("GAME_REMOTE_CONFIG", file);
            Restart();
            LoadGameScene();
            Player.Commands.Click("DealButton");
            UnityEngine.Engine.Run(2f);
            Assert.Equal(2, HiddenCoinsOnPoints());

            int opened = SlotController.Instance.SlotSystems.Count(x => x.IsValidSlotType(SlotType.SlotOpened));
            GlobalVariables.FirebaseRemoteConfigData.DealHiddenCoinAfterSlotX = opened;
            Assert.True(ControlAndCheckManager.Instance.CanDealHiddenCoinAfterOpenXAmountSlot());
            GlobalVariables.FirebaseRemoteConfigData.DealHiddenCoinAfterSlotX = opened + 1;
            Assert.False(ControlAndCheckManager.Instance.CanDealHiddenCoinAfterOpenXAmountSlot());
        }
    }
}
