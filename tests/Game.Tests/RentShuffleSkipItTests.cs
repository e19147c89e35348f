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

        private static SlotSystem Slot(int index)
        {
            return TableManager.Instance.GetCurrentActiveTable().GetSlotController().SlotSystems[index];
        }

        [Fact]
        public void RentedSlotOpensForItsTimeThenClosesAndThrowsItsCoins()
        {
            LoadGameScene();
            var events = new System.Collections.Generic.List<EventTypes>();
            foreach (EventTypes type in new[] { EventTypes.RENT_SLOT_OPENED, EventTypes.RENT_SLOT_THROWN, EventTypes.RENT_SLOT_CLOSED })
                GameEventManager.Instance.Subscribe(type, p => events.Add(type));
            SlotRentable rentable = Slot(6).GetSlotRentable();
            Assert.True(rentable.CheckRentableSlotState(RentableSlotState.Buy));

            Assert.True(Commands.Click("RentASlotButton"));
            Assert.True(rentable.CheckRentableSlotState(RentableSlotState.Opened));
            Vector3 velocity = Vector3.zero;
            foreach (CoinScript coin in Slot(0).GetSlotOpened().GetLastOrderCoinBundle())
            {
                coin.RemoveFromSlot(false);
                coin.SetSpawnedCoinInformation(coin.transform.position, ref velocity, Slot(6), rentable.GetEmptySlotPlacePoints()[0], 0.3f);
            }
            Engine.Run(80f);
            Assert.Equal(2, rentable.GetAllAttachedCoins().Count);
            Assert.Equal(new[] { EventTypes.RENT_SLOT_OPENED }, events);

            Engine.Run(11f);
            Assert.True(rentable.CheckRentableSlotState(RentableSlotState.Buy));
            Assert.Empty(rentable.GetAllAttachedCoins());
            Assert.Equal(new[] { 0, 0, 0, 1, 1 }, Slot(0).GetSlotOpened().GetAllAttachedCoins().Select(x => x.GetCoinIndex()));
            Assert.Equal(new[] { EventTypes.RENT_SLOT_OPENED, EventTypes.RENT_SLOT_THROWN, EventTypes.RENT_SLOT_CLOSED }, events);
        }

        private static void FillPoints(SlotSystem slot, IPointsInSlot points, int coinIndex)
        {
            Vector3 velocity = Vector3.zero;
            foreach (SlotPlacePoint point in points.GetEmptySlotPlacePoints())
                CoinManagerOpened.Instance.CreateCoin(coinIndex).SetSpawnedCoinInformation(point.transform.position, ref velocity, slot, point, 0f);
        }

        [Fact]
        public void RentedSlotTakesATransferADealAndMergesAFullRun()
        {
            LoadGameScene();
            SlotRentable rentable = Slot(6).GetSlotRentable();
            Assert.True(Commands.Click("RentASlotButton"));
            Assert.True(Commands.Tap("Slot0/Opened"));
            Assert.True(Commands.Tap("Slot6/Rentable"));
            Engine.Run(1f);
            Assert.Equal(new[] { 1, 1 }, rentable.GetAllAttachedCoins().Select(x => x.GetCoinIndex()));

            for (int i = 0; i < 4; i++)
                FillPoints(Slot(i), Slot(i).GetSlotOpened(), 5);
            Assert.True(Commands.Click("DealButton"));
            Engine.Run(2f);
            Assert.True(rentable.GetAllAttachedCoins().Count > 2);

            rentable.DestroyAllAttachedCoins();
            FillPoints(Slot(6), rentable, 1);
            Engine.Run(1f);
            Assert.True(Commands.Click("MovesCanvas/MergeButton"));
            Engine.Run(3f);
            Assert.Equal(new[] { 2 }, rentable.GetAllAttachedCoins().Select(x => x.GetCoinIndex()));
        }

        [Fact]
        public void ShuffleGathersEqualCoinsSoTheyCanMerge()
        {
            LoadGameScene();
            ShuffleCompleteEventParameters complete = null;
            GameEventManager.Instance.Subscribe(EventTypes.SHUFFLE_COMPLETE, p => complete = (ShuffleCompleteEventParameters)p);

            Assert.True(Commands.Click("ShuffleButton"));
            Engine.Run(2f);
            Assert.NotNull(complete);
            Assert.False(complete.IsRewardedWatched);
            Assert.Equal(Enumerable.Repeat(0, 6), Slot(0).GetSlotOpened().GetAllAttachedCoins().Select(x => x.GetCoinIndex()));
            Assert.Equal(Enumerable.Repeat(1, 3), Slot(1).GetSlotOpened().GetAllAttachedCoins().Select(x => x.GetCoinIndex()));
            Assert.Empty(Slot(2).GetSlotOpened().GetAllAttachedCoins());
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

            // Hidden and shown again, the double-money button still swaps its icon with the count.
            GameObject button = Commands.Find("EarnDoubleMoneyButton");
            button.SetActive(false);
            button.SetActive(true);
            SkipItController.Instance.ChangeSkipItCouponCount(-1);
            Assert.Equal("Get2xRewardWithRewardedAd", button.GetComponent<UnityEngine.UI.Image>().sprite.name);
        }

        [Fact]
        public void ClaimedRewardPanelGivesItsCoupons()
        {
            LoadGameScene();
            GameObject panel = Commands.Find("RentShuffleCanvas").transform.Find("SkipItRewardPanel").gameObject;
            panel.SetActive(true);
            panel.GetComponent<SkipItRewardPanel>().SetGiveableCouponCountAction(3);
            Engine.Run(1f);
            Assert.Equal("3", Commands.Find("CouponValue").GetComponent<TMPro.TextMeshProUGUI>().text);

            Assert.True(Commands.Click("ClaimButton"));
            Engine.Run(1f);
            Assert.Equal(3, SkipItController.Instance.GetSkipItCouponCount());
            Assert.True(panel == null);
        }
    }
}
