/*
 * Table-changing state: ChangeGameState invokes OnGameStateChangeTableChanging on the
 * GameStateController singleton only when IsReady() returns true.
 */
using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    public class GameStateTableChanging : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.TABLE_CHANGING;

        public override void ChangeGameState()
        {
            if (IsReady())
            {
                GameStateController.Instance.OnGameStateChangeTableChanging.Invoke();
            }
        }
    }
}
