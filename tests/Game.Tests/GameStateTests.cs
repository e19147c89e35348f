using System;
using System.Collections.Generic;
using EvraZo.GameStatesFactory;
using Xunit;

namespace Game.Tests
{
    public class GameStateTests : GameTestBase
    {
        public GameStateTests()
        {
            LoadGameScene();
        }

        [Fact]
        public void StateChangeReachesDataAndEvents()
        {
            var controller = GameStateController.Instance;
            var general = new List<GameStateFactory.GameStates>();
            int playing = 0;
            controller.OnGameStateChange.AddListener(general.Add);
            controller.OnGameStateChangePlaying.AddListener(() => playing++);

            GameStateManager.Instance.ChangeState(GameStateFactory.GameStates.PLAYING);

            Assert.Equal(GameStateFactory.GameStates.PLAYING, controller.GameStateData.CurrentGameState);
            Assert.Equal(GameStateFactory.GameStates.MAIN_MENU, controller.GameStateData.PrevGameState);
            Assert.Equal(new[] { GameStateFactory.GameStates.PLAYING }, general);
            Assert.Equal(1, playing);
            Assert.True(GameStateManager.Instance.CheckGameState(GameStateFactory.GameStates.PLAYING));
        }

        [Fact]
        public void FactoryGivesTheObjectOfEachState()
        {
            foreach (GameStateFactory.GameStates state in Enum.GetValues(typeof(GameStateFactory.GameStates)))
            {
                Assert.Equal(state, GameStateFactory.GetGameState(state).MyState);
            }
        }

        [Fact]
        public void RaisedEventReachesSubscribersUntilUnsubscribed()
        {
            var received = new List<object>();
            var payload = new DealEventParameters();
            GameEventManager.Instance.Subscribe(EventTypes.DEAL, received.Add);

            GameEventManager.Instance.Raise(payload, EventTypes.DEAL);
            GameEventManager.Instance.Raise(new MergeEventParameters(), EventTypes.MERGE);
            GameEventManager.Instance.UnSubscribe(EventTypes.DEAL, received.Add);
            GameEventManager.Instance.Raise(payload, EventTypes.DEAL);

            Assert.Equal(new object[] { payload }, received);
        }
    }
}
