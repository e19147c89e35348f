/*
 * Defines the game state for LEVEL_FAIL; the factory can create it, and its ChangeGameState raises
 * the controller's event of that state.
 */
namespace EvraZo.GameStatesFactory
{
    public class GameStateLevelFail : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.LEVEL_FAIL;

        public override void ChangeGameState()
        {
            if (IsReady())
                GameStateController.Instance.OnGameStateChangeLevelFail.Invoke();
        }
    }
}
