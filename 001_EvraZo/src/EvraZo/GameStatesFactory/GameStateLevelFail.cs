/*
 * Defines the game state for LEVEL_FAIL; the factory can create it, and its ChangeGameState does
 * nothing.
 */
namespace EvraZo.GameStatesFactory
{
    public class GameStateLevelFail : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.LEVEL_FAIL;

        public override void ChangeGameState()
        {
            
        }
    }
}
