using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class IndicatorTests : GameTestBase
    {
        private static string Text(string name) { return Player.Commands.Find(name).GetComponent<TMPro.TMP_Text>().text; }

        private static void FillSlot(SlotOpened slot)
        {
            slot.GetAllAttachedCoins().ForEach(x => x.DestroyYourself());
            foreach (SlotPlacePoint point in slot.GetEmptySlotPlacePoints())
            {
                Vector3 velocity = Vector3.zero;
                CoinManagerOpened.Instance.CreateCoin(1).SetSpawnedCoinInformation(point.transform.position, ref velocity, slot.GetComponentInParent<SlotSystem>(), point, 0f);
            }
            Engine.Run(1f);
            ControlAndCheckManager.Instance.HandleMergeButtons();
        }

        [Fact]
        public void MergeButtonsHandShowsEachTimeAMergeWaitsUnmade()
        {
            Directory.CreateDirectory(DataDir);
            File.WriteAllText(Path.Combine(DataDir, "playerprefs.json"), "{\"TutorialState\":5}");
            Restart();
            LoadGameScene();
            SlotOpened slot = TableManager.Instance.GetCurrentActiveTable().GetSlotController().SlotSystems[0].GetSlotOpened();
            for (int round = 0; round < 2; round++)
            {
                FillSlot(slot);
                Engine.Run(10f);
                Assert.NotNull(Player.Commands.Find("MergeTutorialHand"));
                Player.Commands.Click("MovesCanvas/MergeButton");
                Engine.Run(3f);
                Assert.Null(Player.Commands.Find("MergeTutorialHand"));
            }
        }

        [Fact]
        public void TheMergeButtonStartingPausesNoOtherAnimation()
        {
            LoadGameScene();
            GameObject box = new GameObject("Box");
            DG.Tweening.ShortcutExtensions.DOMove(box.transform, new Vector3(5f, 0f, 0f), 2f);
            new GameObject("AnotherMergeButton").AddComponent<MergeButton>();
            Engine.Run(3f);
            Assert.Equal(5f, box.transform.position.x, 3);
        }

        [Fact]
        public void MergeRewardPopsOnTheMoneyIndicatorsAndADealLowersTheEnergyShown()
        {
            LoadGameScene();
            FillSlot(TableManager.Instance.GetCurrentActiveTable().GetSlotController().SlotSystems[0].GetSlotOpened());
            Player.Commands.Click("MovesCanvas/MergeButton");
            Engine.Run(3f);
            Assert.Equal("+300$ M", Text("MovesCanvas/MoneyIndicator"));
            Assert.Equal("+300$ M", Text("WorldIndicators/MoneyIndicator"));

            Player.Commands.Click("DealButton");
            Engine.Run(2f);
            Assert.Equal("<size=80>29</size>", Text("MovesCanvas/EnergyIndicator"));
        }
    }
}
