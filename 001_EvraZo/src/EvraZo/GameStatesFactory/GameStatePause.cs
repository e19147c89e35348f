/*
 * Pause state: its ChangeGameState invokes OnGameStateChangePause on the GameStateController
 * singleton, but only when IsReady() returns true, and otherwise does nothing.
 */
using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    public class GameStatePause : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.PAUSE;

        public override void ChangeGameState()
        {
            if (IsReady())
            {
                GameStateController.Instance.OnGameStateChangePause.Invoke();
            }
        }
    }
}
