namespace EvraZo.GameStatesFactory
{
    public class GameStatePlaying : GameState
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
