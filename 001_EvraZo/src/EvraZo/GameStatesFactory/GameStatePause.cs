using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    public class GameStatePause : GameState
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
