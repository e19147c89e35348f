/*
 * Settings state whose ChangeGameState invokes the singleton controller's
 * OnGameStateChangeSettings, but only when IsReady() returns true.
 */
using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    public class GameStateSettings : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.SETTINGS;

        public override void ChangeGameState()
        {
            if (IsReady())
            {
                GameStateController.Instance.OnGameStateChangeSettings.Invoke();
            }
        }
    }
}
