/*
 * Tutorial state whose ChangeGameState invokes the singleton controller's
 * OnGameStateChangeTutorial only when IsReady() returns true.
 */
using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    public class GameStateTutorial : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.TUTORIAL;

        public override void ChangeGameState()
        {
            if (IsReady())
            {
                GameStateController.Instance.OnGameStateChangeTutorial.Invoke();
            }
        }
    }
}
