using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class HudTests : GameTestBase
    {
        [Fact]
        public void WithNoMoveLeftThePanelOpensAndItsRestartStartsTheTableAgain()
        {
            LoadGameScene();
            int coins = SlotController.Instance.GetAllCoinsInTheGame().Count;
            // Every opened point but one takes a coin, the kinds alternating so that no slot merges; the deal fills the last.
            foreach (SlotSystem slot in SlotController.Instance.SlotSystems.FindAll(x => x.IsValidSlotType(SlotType.SlotOpened)))
            {
                var points = slot.GetSlotOpened().GetEmptySlotPlacePoints();
                for (int i = 0; i < points.Count - (slot.Index == 0 ? 1 : 0); i++)
                {
                    Vector3 velocity = Vector3.zero;
                    CoinManagerOpened.Instance.CreateCoin(i % 2).SetSpawnedCoinInformation(points[i].transform.position, ref velocity, slot, points[i], 0f);
                }
            }
            NoMoreMovesPanel panel = GamePlayUIController.Instance.NoMoreMovesPanel;
            Assert.False(panel.gameObject.activeSelf);
            Assert.True(Player.Commands.Click("DealButton"));
            Engine.Run(2f);
            Assert.True(panel.gameObject.activeSelf);
            Assert.True(panel.ShuffleButtonOnPanel.gameObject.activeSelf);
            RentButtonType rentedFrom = RentButtonType.MainUI;
            panel.RentASlotButton.OnRewardedCompletedEvent = (type, watched) => rentedFrom = type;
            Assert.True(Player.Commands.Click("NoMoreMovesPopUp/RentASlotButton"));
            Assert.Equal(RentButtonType.NoMoreMoves, rentedFrom);
            Assert.False(panel.gameObject.activeSelf);

            GameEventManager.Instance.Raise(null, EventTypes.NOMOREMOVESPANELOPENED);
            Assert.True(Player.Commands.Click("NoMoreMovesPopUp/RestartButton"));
            Assert.False(panel.gameObject.activeSelf);
            Engine.Run(1f);
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
            LoadGameScene();
            Assert.Equal(coins, SlotController.Instance.GetAllCoinsInTheGame().Count);
            Assert.False(GamePlayUIController.Instance.NoMoreMovesPanel.gameObject.activeSelf);
        }

        [Fact]
        public void EachHudButtonOpensThePanelItNames()
        {
            LoadGameScene();
            GamePlayUIController hud = GamePlayUIController.Instance;
            Assert.True(Player.Commands.Click("SettingsButton"));
            Assert.True(hud.SettingsPanel.gameObject.activeSelf);
            Assert.True(Player.Commands.Click("LevelInfoButton"));
            Assert.True(hud.LevelInfoPanel.gameObject.activeSelf);
            Assert.Equal("1", GameObject.Find("LevelInfoPanel(Clone)/LevelText").GetComponent<TMPro.TextMeshProUGUI>().text);
            Assert.True(Player.Commands.Click("ShopButton"));
            Assert.True(hud.ShopPanel.gameObject.activeSelf);
            RaceManager.Instance.RaceActive = true;
            RaceManager.Instance.UpdateRaceButton();
            Assert.True(Player.Commands.Click("RaceButton"));
            Assert.True(hud.RacePanel.gameObject.activeSelf);
            Assert.True(hud.RacePanel.RaceEndedPanel.activeSelf);
        }

        [Fact]
        public void WithNoEnergyADealOpensTheRanOutPanelWhichCountsDownAndClosesWhenTheEnergyComes()
        {
            LoadGameScene();
            EnergyController.Instance.ChangeCurrentEnergyAmount(-EnergyController.Instance.GetCurrentEnergyAmount(), false);
            Assert.True(Player.Commands.Click("DealButton"));
            Engine.Run(1f);
            EnergyRanOutPanel panel = GamePlayUIController.Instance.EnergyRanOutPanel;
            Assert.True(panel.gameObject.activeSelf);
            var refill = GameObject.Find("EnergyRanOutPanel/EnergyPopUpBackground/RefillTime").GetComponent<TMPro.TextMeshProUGUI>();
            string first = refill.text;
            Engine.Run(2f);
            Assert.NotEqual(first, refill.text);
            Engine.Run(58f);
            Assert.False(panel.gameObject.activeSelf);
            Assert.Equal(1, EnergyController.Instance.GetCurrentEnergyAmount());
        }

        [Fact]
        public void TheDealButtonShowsTheDealPriceOrFree()
        {
            LoadGameScene();
            var price = Player.Commands.Find("DealButton/DealPrice").GetComponent<TMPro.TextMeshProUGUI>();
            Assert.Equal("10", price.text);
            GlobalVariables.CurrentLevelData.SetFirstDealPrice(0);
            Assert.True(Player.Commands.Click("DealButton"));
            Engine.Run(1f);
            Assert.Equal("Free", price.text);
        }

        [Fact]
        public void TheSideButtonsSlideToTheirSmallFormAndBack()
        {
            LoadGameScene();
            HideOpenUiButtons.Instance.HideShopButton();
            Engine.Run(1.1f);
            Assert.False(HideOpenUiButtons.Instance.ShopLargeButton.gameObject.activeSelf);
            Assert.True(Player.Commands.Click("ShopSmallButton"));
            Assert.True(GamePlayUIController.Instance.ShopPanel.gameObject.activeSelf);
            HideOpenUiButtons.Instance.OpenShopButton();
            Engine.Run(1.1f);
            Assert.True(HideOpenUiButtons.Instance.ShopLargeButton.gameObject.activeSelf);
            Assert.False(HideOpenUiButtons.Instance.ShopSmallButton.gameObject.activeSelf);
        }
    }
}
