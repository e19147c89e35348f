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
            NoMoreMovesPanel panel = Object.FindObjectOfType<NoMoreMovesPanel>(true);
            // ControlAndCheckManager (issue 7) is not in the build yet: the panel is opened as it opens it.
            panel.gameObject.SetActive(true);
            Engine.Run(1f);
            RentButtonType rentedFrom = RentButtonType.MainUI;
            panel.RentASlotButton.OnRewardedCompletedEvent = (type, watched) => rentedFrom = type;
            panel.RentASlotButton.OnRewardedCompleted();
            Assert.Equal(RentButtonType.NoMoreMoves, rentedFrom);

            Assert.True(Player.Commands.Click("NoMoreMovesPopUp/RestartButton"));
            Assert.False(panel.gameObject.activeSelf);
            Engine.Run(1f);
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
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
        public void WithNoEnergyTheRanOutPanelOpensAndCountsDown()
        {
            LoadGameScene();
            EnergyController.Instance.ChangeCurrentEnergyAmount(-EnergyController.Instance.GetCurrentEnergyAmount(), false);
            GamePlayUIController.Instance.DealButton.EnergyPopUpOpened();
            Engine.Run(1f);
            EnergyRanOutPanel panel = GamePlayUIController.Instance.EnergyRanOutPanel;
            Assert.True(panel.gameObject.activeSelf);
            var refill = GameObject.Find("EnergyRanOutPanel/EnergyPopUpBackground/RefillTime").GetComponent<TMPro.TextMeshProUGUI>();
            string first = refill.text;
            Engine.Run(2f);
            Assert.NotEqual(first, refill.text);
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
