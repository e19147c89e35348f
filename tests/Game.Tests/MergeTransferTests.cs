using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class MergeTransferTests : GameTestBase
    {
        private static SlotSystem Slot(int index)
        {
            return TableManager.Instance.GetCurrentActiveTable().GetSlotController().SlotSystems[index];
        }

        /// <summary>Empties a slot and fills every point with coins of one kind, as deals and moves would.</summary>
        private static void FillSlot(int index, int coinIndex)
        {
            SlotOpened slot = Slot(index).GetSlotOpened();
            slot.GetAllAttachedCoins().ForEach(x => x.DestroyYourself());
            foreach (SlotPlacePoint point in slot.GetEmptySlotPlacePoints())
            {
                Vector3 velocity = Vector3.zero;
                CoinScript coin = CoinManagerOpened.Instance.CreateCoin(coinIndex);
                coin.SetSpawnedCoinInformation(point.transform.position, ref velocity, Slot(index), point, 0f);
            }
            ControlAndCheckManager.Instance.HandleMergeButtons();
        }

        [Fact]
        public void MergeButtonMergesAFullSlotIntoOneCoinOfTheNextKindAndPays()
        {
            LoadGameScene();
            var events = new List<object>();
            GameEventManager.Instance.Subscribe(EventTypes.MERGE, p => events.Add(p));
            GameEventManager.Instance.Subscribe(EventTypes.NEW_COIN_OPENED, p => events.Add(p));
            FillSlot(0, 1);
            Engine.Run(1f);
            int money = MoneyManager.Instance.GetMoneyAmount();
            Assert.True(Player.Commands.Click("MovesCanvas/MergeButton"));
            Engine.Run(3f);
            Assert.Equal(new[] { 2 }, Slot(0).GetSlotOpened().GetAllAttachedCoins().Select(x => x.GetCoinIndex()));
            Assert.True(MoneyManager.Instance.GetMoneyAmount() > money);
            Assert.Equal(1, Assert.IsType<MergeEventParameters>(events[0]).CoinIndex);
            Assert.Equal(2, Assert.IsType<NewCoinOpenedEventParameters>(events[1]).OpenedCoinIndex);
            FillSlot(0, 2);
            Engine.Run(1f);
            Assert.True(Player.Commands.Click("MovesCanvas/MergeButton"));
            Engine.Run(3f);
            Assert.Equal(new[] { 3 }, Slot(0).GetSlotOpened().GetAllAttachedCoins().Select(x => x.GetCoinIndex()));
            Assert.Equal(4, events.Count);
        }

        [Fact]
        public void AMergeMovesItsCoinsOntoTheFirstAndNeverHangsTheSlot()
        {
            LoadGameScene();
            FillSlot(0, 1);
            Engine.Run(1f);
            SlotOpened slot = Slot(0).GetSlotOpened();
            List<CoinScript> bundle = slot.GetLastOrderCoinBundle();
            bool movedBeforeTheyGo = false;
            GameEventManager.Instance.Subscribe(EventTypes.MERGE, p => movedBeforeTheyGo = bundle.All(c => c.transform.position == bundle[0].transform.position));
            slot.Merge(0);
            Engine.Run(3f);
            Assert.True(movedBeforeTheyGo);

            // Two coins of different kinds make no run: nothing merges, and the slot is not left merging.
            slot.GetAllAttachedCoins().ForEach(x => x.DestroyYourself());
            var points = slot.GetEmptySlotPlacePoints();
            for (int i = 0; i < 2; i++)
            {
                Vector3 velocity = Vector3.zero;
                CoinScript coin = CoinManagerOpened.Instance.CreateCoin(i + 1);
                coin.SetSpawnedCoinInformation(points[i].transform.position, ref velocity, Slot(0), points[i], 0f);
                coin.BundleCount = i;
            }
            Engine.Run(1f);
            slot.Merge(0);
            Engine.Run(2f);
            Assert.False(slot.GetIsMerging());

            // A slot hidden while it can be merged is not left merging when it comes back.
            FillSlot(0, 1);
            Engine.Run(1f);
            slot.gameObject.SetActive(false);
            slot.gameObject.SetActive(true);
            Assert.False(slot.GetIsMerging());
        }

        [Fact]
        public void AMergeRewardFliesToTheMoneyCounter()
        {
            LoadGameScene();
            FillSlot(0, 1);
            Engine.Run(1f);
            Slot(0).GetSlotOpened().Merge(0);
            for (int frame = 0; frame < 180 && Player.Commands.Find("MoneyVirtual(Clone)") == null; frame++)
                Engine.Frame();
            Assert.Equal("+300", Player.Commands.Find("MoneyVirtual(Clone)/Count").GetComponent<TMPro.TMP_Text>().text);
            Engine.Run(2f);
            Assert.Null(Player.Commands.Find("MoneyVirtual(Clone)"));
        }
    
        [Fact]
        public void TappingTwoSlotsMovesTheTopRunOntoAFreeSlotOrOnlyOntoItsOwnKind()
        {
            LoadGameScene();
            TransferCompletedParameters complete = null;
            TransferFailedEventParameters failed = null;
            GameEventManager.Instance.Subscribe(EventTypes.TRANSFER_COMPLETE, p => complete = (TransferCompletedParameters)p);
            GameEventManager.Instance.Subscribe(EventTypes.TRANSFER_FAIL, p => failed = (TransferFailedEventParameters)p);

            Assert.True(Player.Commands.Tap("Slot0/Opened"));
            Assert.True(Player.Commands.Tap("Slot3/Opened"));
            Engine.Run(1f);
            Assert.Equal(new[] { 0, 0, 0 }, Slot(0).GetSlotOpened().GetAllAttachedCoins().Select(x => x.GetCoinIndex()));
            Assert.Equal(new[] { 1, 1 }, Slot(3).GetSlotOpened().GetAllAttachedCoins().Select(x => x.GetCoinIndex()));
            Assert.Equal((0, 3, 1, 2), (complete.fromSlotIndex, complete.toSlotIndex, complete.coinIndex, complete.coinCount));

            // Slot 2's top 1 may not go onto slot 3's 2s.
            Player.Commands.Tap("Slot2/Opened");
            Player.Commands.Tap("Slot3/Opened");
            Engine.Run(1f);
            Assert.Equal((2, 3), (failed.fromSlotIndex, failed.toSlotIndex));
            Assert.Equal(2, Slot(2).GetSlotOpened().GetAllAttachedCoins().Count);
        }
    
        [Fact]
        public void TheTableAfterAMoveADealAndAMergeComesBackAfterARestart()
        {
            LoadGameScene();
            string Table() => string.Join("|", Enumerable.Range(0, 8).Select(i => string.Join(",", Slot(i).GetSlotOpened().GetAllAttachedCoins().Select(x => x.GetCoinIndex()))));
            Player.Commands.Tap("Slot0/Opened");
            Player.Commands.Tap("Slot3/Opened");
            Engine.Run(1f);
            Player.Commands.Click("DealButton");
            Engine.Run(2f);
            FillSlot(1, 1);
            Player.Commands.Click("MovesCanvas/MergeButton");
            Engine.Run(3f);
            string table = Table();
            Assert.Equal("2", table.Split('|')[1]);

            Restart();
            LoadGameScene();
            Engine.Run(2f);
            Assert.Equal(table, Table());
        }

        [Fact]
        public void HasMergeableSlotLightsTheMergeButtonAndTheMergeDimsIt()
        {
            LoadGameScene();
            var group = Player.Commands.Find("MovesCanvas/MergeButton").GetComponent<CanvasGroup>();
            FillSlot(0, 1);
            GameEventManager.Instance.Raise(new HasMergeableSlotParemeters { IsMergeable = true }, EventTypes.HAS_MERGEABLE_SLOT);
            Assert.True(group.interactable);
            Player.Commands.Click("MovesCanvas/MergeButton");
            Engine.Run(3f);
            Assert.False(group.interactable);
        }

        [Fact]
        public void DealIsAllowedOnlyWithAFreePointAndTheMoneyAndAFullTableWithoutMovesAsksForThePanel()
        {
            LoadGameScene();
            var checks = ControlAndCheckManager.Instance;
            Assert.True(checks.ControlCanDeal());
            Assert.False(checks.DiscountCondition());

            MoneyManager.Instance.SetMoneyAmount(5);
            Assert.False(checks.ControlCanDeal());
            Assert.True(checks.DiscountCondition());

            bool panelAsked = false;
            GameEventManager.Instance.Subscribe(EventTypes.NOMOREMOVESPANELOPENED, p => panelAsked = true);
            MoneyManager.Instance.SetMoneyAmount(100);
            for (int i = 0; i < 4; i++)
            {
                FillSlot(i, i);
                Slot(i).GetSlotOpened().GetAllAttachedCoins()[9].SetAllValuesOfCoin(CoinUsageType.InGameCoin, 9);
            }
            GameEventManager.Instance.Raise(null, EventTypes.TRANSFER_COMPLETE);
            Assert.False(checks.ControlCanDeal());
            Assert.True(panelAsked);
        }
    }
}
