using System;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class RaceTutorialTests : GameTestBase
    {
        private void StartWithRace(int firstStartTarget)
        {
            string file = Path.Combine(DataDir, "remote.json");
            Directory.CreateDirectory(DataDir);
            File.WriteAllText(file, "{\"RaceActive\": \"true\", \"RaceFirstStartTarget\": " + firstStartTarget + ", \"RaceNextStartHourCount\": 24}");
            Environment.SetEnvironmentVariable("GAME_REMOTE_CONFIG", file);
            Restart();
            LoadGameScene();
        }

        private static void ReachTargets(int count)
        {
            for (int i = 0; i < count; i++) GameEventManager.Instance.Raise(null, EventTypes.TARGET_REACHED);
        }

        [Fact]
        public void TutorialLeadsThroughItsStepsAndDoesNotComeBack()
        {
            LoadGameScene();
            Assert.True(TutorialController.Instance.IsActiveTutorial());
            Assert.IsType<MovementFromClickSection>(TutorialController.Instance.GetActiveTutorialSection());
            Assert.NotNull(Player.Commands.Find("MovementFromClickTutorialHand"));
            // The hand presses for as long as a finger is held down, then points again.
            Input.SetTouches(new Touch { position = new Vector2(100, 1000), phase = TouchPhase.Stationary });
            Engine.Run(0.5f);
            Assert.NotNull(Player.Commands.Find("MovementFromClickTutorialHand/Hand"));
            Assert.Null(Player.Commands.Find("MovementFromClickTutorialHand/HandPoint"));
            Input.SetTouches();
            Engine.Run(0.1f);
            Assert.NotNull(Player.Commands.Find("MovementFromClickTutorialHand/HandPoint"));

            Assert.True(Player.Commands.Tap("Slot0/Opened"));
            Assert.IsType<MovementToClickSection>(TutorialController.Instance.GetActiveTutorialSection());
            Assert.Null(Player.Commands.Find("MovementFromClickTutorialHand"));
            // Slot 0's top 2s may not go onto slot 1's 1s: the failed move shows the pick-up again.
            Assert.True(Player.Commands.Tap("Slot1/Opened"));
            Assert.IsType<MovementFromClickSection>(TutorialController.Instance.GetActiveTutorialSection());

            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try
            {
                string[] hands = { "MovementToClickTutorialHand", "MergeTutorialHand", "DealTutorialHand", "OpenSlotTutorialHand" };
                EventTypes[] steps = { EventTypes.PICK_UP_COINS, EventTypes.TRANSFER_COMPLETE, EventTypes.MERGE, EventTypes.DEAL };
                for (int i = 0; i < steps.Length; i++)
                {
                    GameEventManager.Instance.Raise(steps[i] == EventTypes.MERGE ? new MergeEventParameters() : null, steps[i]);
                    Engine.Run(0.1f);
                    Assert.NotNull(Player.Commands.Find(hands[i]));
                    if (i > 0) Assert.Null(Player.Commands.Find(hands[i - 1]));
                }
                Assert.True(TutorialController.Instance.IsCurrentStateValid(typeof(OpenSlotSection)));
                GameEventManager.Instance.Raise(null, EventTypes.SLOT_OPENED);
            }
            finally { Console.SetOut(console); }
            Assert.Contains("[analytics] Lion transfer_made_on_first_level move_amount=2", output.ToString());
            Assert.False(TutorialController.Instance.IsActiveTutorial());

            Restart();
            LoadGameScene();
            Assert.False(TutorialController.Instance.IsActiveTutorial());
            Assert.Null(Player.Commands.Find("TutorialController"));
        }

        [Fact]
        public void RaceEndsWhenItsTimeRunsOutPaysItsRewardAndSurvivesARestart()
        {
            StartWithRace(0);
            Assert.True(RaceManager.Instance.IsRaceActive);
            ReachTargets(1);

            Restart();
            LoadGameScene();
            Assert.True(RaceManager.Instance.IsRaceActive);
            Assert.Equal(1, RaceManager.Instance.TargetCoin);
            int money = MoneyManager.Instance.GetMoneyAmount();
            RaceManager.Instance.EndDate = DateTime.Now.AddMinutes(-1);
            Engine.Run(2f);

            Assert.False(RaceManager.Instance.IsRaceActive);
            Assert.Equal(money + 500, MoneyManager.Instance.GetMoneyAmount());
            Assert.Equal("1", Player.Commands.Find("RaceEndedOrder").GetComponent<TMPro.TMP_Text>().text);
            Assert.InRange((RaceManager.Instance.NextRaceDate - DateTime.Now).TotalHours, 23.9, 24);
        }

        [Fact]
        public void RaceStartsAfterTheFirstStartTargetsThenOnlyAfterTheNextRaceDate()
        {
            StartWithRace(2);
            ReachTargets(1);
            Assert.False(RaceManager.Instance.IsRaceActive);
            ReachTargets(1);
            Assert.True(RaceManager.Instance.IsRaceActive);
            Assert.StartsWith("00:23:", RaceManager.Instance.CalculateTime());
            Assert.InRange((RaceManager.Instance.EndDate - RaceManager.Instance.StartDate).TotalHours, 24, 24);

            RaceManager.Instance.EndDate = DateTime.Now.AddMinutes(-1);
            Engine.Run(2f);
            Assert.False(RaceManager.Instance.IsRaceActive);
            Assert.Equal("00:00:00:00", RaceManager.Instance.CalculateTime());
            Engine.Run(2f);
            Assert.False(RaceManager.Instance.IsRaceActive);

            RaceManager.Instance.NextRaceDate = DateTime.Now.AddMinutes(-1);
            Engine.Run(2f);
            Assert.True(RaceManager.Instance.IsRaceActive);
            Assert.Equal(1, RaceManager.Instance.LevelIndex);
            Assert.Equal(0, RaceManager.Instance.TargetCoin);
        }

        [Fact]
        public void RaceEndsWhenAPlayerMeetsTheTargetAndPaysByTheOrder()
        {
            StartWithRace(0);
            RaceManager.Instance.StartDate = DateTime.Now.AddHours(-20);
            Engine.Run(2f);
            Assert.Equal(3, RaceManager.Instance.LastOrder);

            int money = MoneyManager.Instance.GetMoneyAmount();
            ReachTargets(9);
            Assert.Equal(0, RaceManager.Instance.LastOrder);
            Assert.True(RaceManager.Instance.IsRaceActive);
            ReachTargets(1);
            Assert.False(RaceManager.Instance.IsRaceActive);
            Assert.True(DateTime.Now < RaceManager.Instance.EndDate);
            Assert.Equal(0, RaceManager.Instance.LastOrder);
            Assert.Equal(money + 500, MoneyManager.Instance.GetMoneyAmount());
        }
    }
}
