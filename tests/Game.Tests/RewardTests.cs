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
        public void FreeCoinsButtonGivesItsRewardThroughTheAd()
        {
            LoadGameSceneForAds();
            int received = 0;
            GameEventManager.Instance.Subscribe(EventTypes.REWARDED_AD_RECEIVED, _ => received++);
            float money = GlobalVariables.GameData.UserMoneyAmount;

            Assert.True(Commands.Click("Free100CoinsButton"));
            Assert.Equal(money + 100, GlobalVariables.GameData.UserMoneyAmount);
            Assert.Equal(1, received);
        }

        [Fact]
        public void MoneyArrivingWithoutAMoveTurnsTheDealButtonOnOrOff()
        {
            LoadGameSceneForAds();
            CanvasGroup deal = Commands.Find("DealButton").GetComponent<CanvasGroup>();
            MoneyManager.Instance.SetMoneyAmount(5);
            Assert.False(deal.interactable);

            Assert.True(Commands.Click("Free100CoinsButton"));
            Engine.Run(2f);
            Assert.True(deal.interactable);
            Commands.Click("DealButton");
            Engine.Run(1.5f);
            Assert.Equal(95, MoneyManager.Instance.GetMoneyAmount());
        }

        [Fact]
        public void TheRanOutPanelsAdRefillGivesTheEnergyShowsItAndClosesThePanel()
        {
            LoadGameSceneForAds();
            Assert.Null(Commands.Find("GetXEnergyButton"));
            EnergyController.Instance.ChangeCurrentEnergyAmount(-EnergyController.Instance.GetCurrentEnergyAmount(), false);
            Assert.True(Commands.Click("DealButton"));
            Engine.Run(1f);
            EnergyRanOutPanel panel = GamePlayUIController.Instance.EnergyRanOutPanel;
            Assert.True(panel.gameObject.activeSelf);
            string refill = GlobalVariables.FirebaseRemoteConfigData.EnergySetup.EnergyRefillRV.ToString();
            Assert.Equal(refill, Commands.Find("GetXEnergyButton/Label").GetComponent<TMPro.TMP_Text>().text);

            Assert.True(Commands.Click("GetXEnergyButton"));
            Engine.Run(1f);
            Assert.Equal(refill, EnergyController.Instance.GetCurrentEnergyAmount().ToString());
            Assert.Equal(refill, Commands.Find("DealButton/EnergyArea/EnergyAmount").GetComponent<TMPro.TMP_Text>().text);
            Assert.Equal("<size=48>+" + refill + "</size> ENRG", Commands.Find("MovesCanvas/EnergyIndicator").GetComponent<TMPro.TMP_Text>().text);
            Assert.False(panel.gameObject.activeSelf);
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

        private static SlotSystem FullSlot(int index, int coinIndex)
        {
            SlotSystem slot = TableManager.Instance.GetCurrentActiveTable().GetSlotController().SlotSystems[index];
            slot.GetSlotOpened().GetAllAttachedCoins().ForEach(x => x.DestroyYourself());
            foreach (SlotPlacePoint point in slot.GetSlotOpened().GetEmptySlotPlacePoints())
            {
                Vector3 velocity = Vector3.zero;
                CoinManagerOpened.Instance.CreateCoin(coinIndex).SetSpawnedCoinInformation(point.transform.position, ref velocity, slot, point, 0f);
            }
            ControlAndCheckManager.Instance.HandleMergeButtons();
            return slot;
        }

        [Fact]
        public void SceneOffersAfterAMergeOrAReachedTargetGiveTheirRewardThroughTheAd()
        {
            LoadGameSceneForAds();
            int offered = 0, added = 0, removed = 0;
            GameEventManager.Instance.Subscribe(EventTypes.EXTRA_COIN_OFFERED, _ => offered++);
            GameEventManager.Instance.Subscribe(EventTypes.EXTRA_COIN_ADDED, _ => added++);
            GameEventManager.Instance.Subscribe(EventTypes.EXTRA_COIN_OFFER_REMOVED, _ => removed++);

            FullSlot(3, 1);
            Assert.True(Commands.Click("MovesCanvas/MergeButton"));
            Engine.Run(2f);
            Assert.Equal(1, offered);
            Assert.True(Commands.Click("FreeAdIcon"));
            Engine.Run(2f);
            Assert.Equal((1, 1), (added, removed));
            Assert.Null(Commands.Find("FreeAdIcon"));

            float frozenSeconds = 0;
            FullSlot(1, 1).OnFreezeTime += x => frozenSeconds = x;
            Commands.Click("MovesCanvas/MergeButton");
            Engine.Run(2f);
            Assert.Equal(2, offered);
            Assert.NotNull(Commands.Find("FrozenCoinOfferMesh"));
            Assert.True(Commands.Click("FreeAdIcon"));
            Engine.Run(2f);
            Assert.Equal((8f, 1, 2), (frozenSeconds, added, removed));
            Assert.Null(Commands.Find("FrozenCoinOfferMesh"));

            TargetController.Instance.RaiseTargetReachEvent(true);
            FullSlot(0, 1);
            Commands.Click("MovesCanvas/MergeButton");
            Engine.Run(2f);
            Assert.Equal(3, offered);
            Assert.NotNull(Commands.Find("FreeAdIcon"));
            SceneSingleton.isTargetReached = false;
        }

        [Fact]
        public void TheNormalOfferGivesTheCoinItOffersThroughTheAd()
        {
            LoadGameSceneForAds();
            SlotController.Instance.GetAllCoinsInTheGame().FindAll(x => x.Index == 0).ForEach(x => x.DestroyYourself());
            Engine.Frame();
            SlotSystem empty = SlotController.Instance.SlotSystems.FindLast(x => x.IsValidSlotType(SlotType.SlotOpened));
            int smallest = empty.coinSpawner.GetSmallestPointInBallTable();
            Assert.Equal(1, smallest);

            CoinOfferController.Instance.OpenCoinOffersInAllSlots(true);
            Assert.True(Commands.Click("FreeAdIcon"));
            Engine.Run(2f);
            var given = empty.GetSlotOpened().GetAllAttachedCoins();
            Assert.Equal(2, given.Count);
            Assert.All(given, coin => Assert.Equal(smallest, coin.Index));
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
