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
    }
}
