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
        public void AHiddenCoinShowsNoNumberBlocksItsSlotAndIsRevealedOnTopOrThroughItsBadgesAd()
        {
            LoadGameScene();
            UnityEngine.Engine.Run(40f);
            SlotSystem[] slots = SlotController.Instance.SlotSystems.ToArray();
            TransferFailedEventParameters failed = null;
            GameEventManager.Instance.Subscribe(EventTypes.TRANSFER_FAIL, p => failed = (TransferFailedEventParameters)p);

            // Slot 0 holds two runs of two or more: the hidden coin dealt on it is revealed there.
            SpawnManager.Instance.StartCoroutine(new SpawnHiddenCoinWithDeal().SpawnCoinWithDeal(slots[0], 1, new CoinInfo { coinIndex = 2 }));
            SpawnManager.Instance.StartCoroutine(new SpawnHiddenCoinWithDeal().SpawnCoinWithDeal(slots[3], 1, new CoinInfo { coinIndex = 0 }));
            UnityEngine.Engine.Run(0.2f);
            Assert.Equal("?", Player.Commands.Find("Slot0/Opened/Point5/Coin(Clone)/Number").GetComponent<TMPro.TextMeshPro>().text);
            UnityEngine.Engine.Run(1f);
            Assert.Equal("3", Player.Commands.Find("Slot0/Opened/Point5/Coin(Clone)/Number").GetComponent<TMPro.TextMeshPro>().text);
            Assert.Equal("?", Player.Commands.Find("Slot3/Opened/Point0/Coin(Clone)/Number").GetComponent<TMPro.TextMeshPro>().text);

            Assert.True(Player.Commands.Tap("Slot3/Opened"));
            Assert.Equal(3, failed.fromSlotIndex);
            SpawnManager.Instance.StartCoroutine(new SpawnIngameCoinWithDeal().SpawnCoinWithDeal(slots[2], 1, new CoinInfo { coinIndex = 0 }));
            UnityEngine.Engine.Run(1f);
            Assert.True(Player.Commands.Click("FreeAdIcon"));
            UnityEngine.Engine.Run(6f);
            Assert.Equal("1", Player.Commands.Find("Slot3/Opened/Point0/Coin(Clone)/Number").GetComponent<TMPro.TextMeshPro>().text);
            Assert.Equal(0, HiddenCoinsOnPoints());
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
            UnityEngine.Engine.Run(0.4f);
            Assert.Equal(2, HiddenCoinsOnPoints());

            int opened = SlotController.Instance.SlotSystems.Count(x => x.IsValidSlotType(SlotType.SlotOpened));
            GlobalVariables.FirebaseRemoteConfigData.DealHiddenCoinAfterSlotX = opened;
            Assert.True(ControlAndCheckManager.Instance.CanDealHiddenCoinAfterOpenXAmountSlot());
            GlobalVariables.FirebaseRemoteConfigData.DealHiddenCoinAfterSlotX = opened + 1;
            Assert.False(ControlAndCheckManager.Instance.CanDealHiddenCoinAfterOpenXAmountSlot());
        }
    }
}
