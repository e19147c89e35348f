using System.Collections.Generic;
using System.Linq;
using EvraZo.GameStatesFactory;
using UnityEngine;
using Xunit;
using UnityEngine.SceneManagement;

namespace Game.Tests
{
    public class LevelFlowTests : GameTestBase
    {
        private static SlotSystem Slot(int index)
        {
            return TableManager.Instance.GetCurrentActiveTable().GetSlotController().SlotSystems[index];
        }

        [Fact]
        public void MakingTheLastTargetCoinCompletesTheTableAndTheRewardedNextTableSpawns()
        {
            LoadGameScene();
            // The first table's targets are coins 4 and 5; merging slot 0's pair of 1s makes a 2.
            GlobalVariables.CurrentLevelData.SetTargetList(new List<Target> { new Target { TargetCoinIndex = 2 } });
            var firstTable = TableManager.Instance.GetCurrentActiveTable();
            Slot(0).GetSlotOpened().Merge(0);
            Engine.Run(3f);
            Assert.True(GamePlayManager.Instance.CheckGameState(GameStateFactory.GameStates.LEVEL_COMPLETE));
            int money = GlobalVariables.GameData.UserMoneyAmount;
            Assert.True(Player.Commands.Click("ContinueButton"));
            Engine.Run(2f);

            Assert.Equal(money + 300, GlobalVariables.GameData.UserMoneyAmount);
            Assert.NotSame(firstTable, TableManager.Instance.GetCurrentActiveTable());
            Assert.Equal(1, LevelManager.Instance._levelIndex);
            Assert.Equal(200 * 1f, Slot(4).GetSlotLocked().GetCurrentSlotPrice());
            Assert.True(GamePlayManager.Instance.CheckGameState(GameStateFactory.GameStates.PLAYING));
        }

        private static string ShownTarget()
        {
            return Player.Commands.Find("TargetValue").GetComponent<TMPro.TextMeshProUGUI>().text;
        }

        [Fact]
        public void TheHudShowsTheCurrentTargetCoinNumberAndMovesOnAtEachTarget()
        {
            LoadGameScene();
            // The first table's targets are coins 4 and 5: the HUD shows their numbers, index + 1.
            Assert.Equal("5", ShownTarget());
            GlobalVariables.CurrentLevelData.SetTargetList(new List<Target> { new Target { TargetCoinIndex = 2 }, new Target { TargetCoinIndex = 6 } });
            Slot(0).GetSlotOpened().Merge(0);
            Engine.Run(3f);
            Assert.Equal(1, GlobalVariables.CurrentLevelData.GetCurrentTargetIndex());
            Assert.Equal("7", ShownTarget());
        }

        [Fact]
        public void TheFirstTableIsPlayedInPlayingAndTheNextTableRaisesTableChangedAndLevelStart()
        {
            LoadGameScene();
            Assert.True(GamePlayManager.Instance.CheckGameState(GameStateFactory.GameStates.PLAYING));
            GlobalVariables.CurrentLevelData.SetTargetList(new List<Target> { new Target { TargetCoinIndex = 2 } });
            Slot(0).GetSlotOpened().Merge(0);
            Engine.Run(3f);
            string[] lines = AnalyticsTests.Lines(() => { Player.Commands.Click("ContinueButton"); Engine.Run(2f); });
            Assert.Contains(lines, l => l.Contains("table_0_completed"));
            Assert.Contains("[analytics] ByteBrew LevelStart_2", lines);
        }

        [Fact]
        public void AMiddleTargetOpensTheCheckPointAndARestartAfterItComesBackToIt()
        {
            LoadGameScene();
            Assert.Null(Player.Commands.Find("CheckPointRewardMultiplierButton"));
            GlobalVariables.CurrentLevelData.SetTargetList(new List<Target> { new Target { TargetCoinIndex = 2 }, new Target { TargetCoinIndex = 6 } });
            Slot(0).GetSlotOpened().Merge(0);
            Engine.Run(3f);
            Assert.Equal("3", Player.Commands.Find("CheckPointPanel/CoinCurrent/Value").GetComponent<TMPro.TextMeshProUGUI>().text);
            Assert.Equal("4", Player.Commands.Find("CheckPointPanel/CoinNext/Value").GetComponent<TMPro.TextMeshProUGUI>().text);
            Assert.NotNull(Player.Commands.Find("CheckPointRewardMultiplierButton"));
            Assert.Equal(new[] { 0, 2, 1 }, new[] { GlobalVariables.GameData.Player.CheckPointLevel, GlobalVariables.GameData.Player.CheckPointLevelInTable, GlobalVariables.GameData.Player.CheckPointTableStartLevel });
            var atCheckPoint = Slot(0).GetSlotOpened().GetAllAttachedCoins().Select(x => x.GetCoinIndex()).ToList();

            OpenSlot4AndRestart();
            LoadGameScene();

            Assert.Equal(SlotType.SlotLocked, Slot(4).GetSlotType());
            Assert.Equal(atCheckPoint, Slot(0).GetSlotOpened().GetAllAttachedCoins().Select(x => x.GetCoinIndex()).ToList());
            Assert.Equal(1, GlobalVariables.CurrentLevelData.GetCurrentTargetIndex());
            Assert.Equal("7", ShownTarget());
            Assert.Null(Player.Commands.Find("CheckPointRewardMultiplierButton"));
        }

        // Buys the first locked slot, then confirms the HUD's restart.
        private void OpenSlot4AndRestart()
        {
            Player.Commands.Tap("Slot4/Locked");
            Engine.Run(1f);
            Assert.Equal(SlotType.SlotOpened, Slot(4).GetSlotType());
            Assert.True(Player.Commands.Click("RestartButton"));
            Assert.True(Player.Commands.Click("ConfirmButton"));
            Engine.Run(1f);
        }

        [Fact]
        public void ConfirmingTheRestartStartsTheTableAgain()
        {
            LoadGameScene();
            OpenSlot4AndRestart();
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
            LoadGameScene();

            Assert.Equal(SlotType.SlotLocked, Slot(4).GetSlotType());
            Assert.Equal(5, Slot(0).GetSlotOpened().GetAllAttachedCoins().Count);
        }

        [Fact]
        public void AFailShowsTheFailScreenWhoseRetryReloadsTheLevel()
        {
            LoadGameScene();
            GamePlayManager.Instance.StageFail();
            Engine.Run(2f);
            Assert.True(GamePlayManager.Instance.CheckGameState(GameStateFactory.GameStates.LEVEL_FAIL));
            Assert.True(Player.Commands.Click("RetryButton"));
            Engine.Run(1f);
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
        }

        [Fact]
        public void TheLevelNumberInputJumpsToThatTable()
        {
            LoadGameScene();
            Object.FindObjectOfType<InputFieldLevelNumber>().OnValueChanged("2");
            LoadGameScene();
            Assert.Equal(2, LevelManager.Instance._levelIndex);
            Assert.Equal(300f, Slot(4).GetSlotLocked().GetCurrentSlotPrice());
        }

        [Fact]
        public void TheBuildTypeHidesTheDebugButtonsFromTestReleaseOnAndTheLogsInRelease()
        {
            LoadGameScene();
            List<GameObject> objects = new List<GameObject> { new GameObject("Buttons"), new GameObject("Logs") };
            LevelManager.Instance.BuildTypeObjects = objects;
            LevelManager.BuildTypes[] types = { LevelManager.BuildTypes.DEVELOPMENT, LevelManager.BuildTypes.TEST_RELEASE, LevelManager.BuildTypes.RELEASE };
            bool[][] shown = { new[] { true, true }, new[] { false, true }, new[] { false, false } };
            for (int i = 0; i < types.Length; i++)
            {
                LevelManager.Instance.BuildType = types[i];
                LevelManager.Instance.ChangeBuildType();
                Assert.Equal(shown[i], objects.Select(o => o.activeSelf).ToArray());
            }
        }
    }
}
