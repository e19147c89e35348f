using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    public class GameStateTableChanging : GameState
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
