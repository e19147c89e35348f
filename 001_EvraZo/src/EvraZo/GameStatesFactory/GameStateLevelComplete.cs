/*
 * Defines the game state for LEVEL_COMPLETE; the factory can create it, and its ChangeGameState
 * does nothing.
 */
namespace EvraZo.GameStatesFactory
{
    public class GameStateLevelComplete : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.LEVEL_COMPLETE;

        public override void ChangeGameState()
        {
            
        }
    }
}
