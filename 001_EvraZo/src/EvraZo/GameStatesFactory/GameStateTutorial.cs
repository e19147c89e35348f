using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    public class GameStateTutorial : GameState
    {
        public override GameStateFactory.GameStates MyState
        {
            get;
        }

        public override void ChangeGameState()
        {
            if (IsReady())
            {

            }
        }
    }
}
