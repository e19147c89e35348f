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
    }
}
