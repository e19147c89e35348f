using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EventListenerTests : GameTestBase
    {
        private static string[] Raise(object parameter, EventTypes type)
        {
            // Any move may also tell the free points left (low_slot_warning_N); the tests here look at their own event.
            return AnalyticsTests.Lines(() => GameEventManager.Instance.Raise(parameter, type)).Where(l => !l.Contains(" low_slot_warning_")).ToArray();
        }

        [Fact]
        public void AGameEventSendsItsNamedEventWithTheFixedParametersOnce()
        {
            LoadGameScene();
            string[] first = Raise(new MergeEventParameters { CoinIndex = 2 }, EventTypes.MERGE);
            string[] second = Raise(new MergeEventParameters { CoinIndex = 3 }, EventTypes.MERGE);

            Assert.Equal("[analytics] Firebase merge item_from_level=2 item_to_level=3 level=1 level_in_table=1 level_ui_target=4 table_level=1 level_target=4 table_id=0 table_name=Table(Clone) money_amount=200"
                + " merge_coin_level_0=0 merge_coin_level_1=0 merge_coin_level_2=0 merge_coin_level_3=0 merge_coin_level_4=0 merge_coin_level_5=0 merge_coin_level_6=0 merge_coin_level_7=0 merge_coin_level_8=0 merge_coin_level_9=0"
                + " open_slot_count=4 next_slot_price=100 merge_coin_count=0", Assert.Single(first));
            Assert.Empty(second);
        }

        [Fact]
        public void InterstitialSentTwiceByTwoHandlersGoesOutOnceAcrossStarts()
        {
            LoadGameScene();
            Assert.Single(Raise(null, EventTypes.INTERSTITIAL_SHOWED));
            Restart();
            LoadGameScene();
            Assert.Empty(Raise(null, EventTypes.INTERSTITIAL_SHOWED));
        }

        [Fact]
        public void LevelCompleteSendsItsLevelEventThenTheNextStartAfterTwoSeconds()
        {
            LoadGameScene();
            string[] complete = Raise(new LevelCompleteEventParameters { levelTime = 90 }, EventTypes.LEVEL_COMPLETE);
            string[] later = AnalyticsTests.Lines(() => Engine.Run(2.1f));

            Assert.StartsWith("[analytics] Firebase level_1_completed name=", Assert.Single(complete));
            Assert.Contains(" level_target=2 ", complete[0]);
            Assert.EndsWith(" time_elapsed=1.5 time_elapsed_second=90 level_id=1", complete[0]);
            Assert.Contains("[analytics] GameAnalytics progression:Start 1", later);
        }

        [Fact]
        public void TargetReachedSendsTheTimeToTargetAndTheLevelStartedEvent()
        {
            LoadGameScene();
            Engine.Run(30f);
            string[] lines = Raise(new TargetReachEventParameters(), EventTypes.TARGET_REACHED);

            Assert.Equal(new[] { "level_arrived_time", "level_arrived_time", "level_1_started", "target_reached" },
                lines.Select(l => l.Split(' ')[2]).ToArray());
            Assert.InRange(int.Parse(lines[0].Split(' ')[4].Substring("value=".Length)), 30, 32);
            Assert.Contains("money_collected=200", lines[3]);
            Assert.EndsWith(" level_id=1", lines[2]);
            Assert.DoesNotContain("next_level_arrived_time", lines[2]);
        }

        [Fact]
        public void RentPurchaseAndQuitSendTheirEvents()
        {
            LoadGameScene();
            string[] purchase = Raise(new IAPEventParameters { IAPType = "noads", IAPCount = 1 }, EventTypes.IAP_PURCHEASE);
            string[] rent = Raise(new RentSlotOpenedEventParameters { RentSlotIndex = 3 }, EventTypes.RENT_SLOT_OPENED);
            string[] quit = AnalyticsTests.Lines(() => Engine.Broadcast("OnApplicationQuit"));

            Assert.Equal("[analytics] Firebase OnIaPPurchase is_subscription=0 value=1.49", Assert.Single(purchase));
            Assert.StartsWith("[analytics] Firebase free_spend_opened_3 item_value=3 level=1 ", Assert.Single(rent));
            Assert.StartsWith("[analytics] Firebase application_quit level=1 level_in_table=0 ", Assert.Single(quit));
        }

        [Fact]
        public void ARestartUnloadsTheTableWithEveryHandlerUnsubscribedCleanly()
        {
            LoadGameScene();
            var output = new System.IO.StringWriter();
            System.IO.TextWriter console = System.Console.Out;
            System.Console.SetOut(output);
            try { Player.Commands.Click("RestartButton"); Player.Commands.Click("ConfirmButton"); Engine.Run(1f); }
            finally { System.Console.SetOut(console); }

            Assert.Equal("Splash", UnityEngine.SceneManagement.SceneManager.GetActiveScene().name);
            Assert.DoesNotContain("EXCEPTION", output.ToString());
        }
    }
}
