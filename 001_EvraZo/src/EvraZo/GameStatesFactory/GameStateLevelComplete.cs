/*
 * Defines the game state for LEVEL_COMPLETE; the factory can create it, and its ChangeGameState raises
 * the controller's event of that state.
 */
namespace EvraZo.GameStatesFactory
{
    public class GameStateLevelComplete : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.LEVEL_COMPLETE;

        public override void ChangeGameState()
        {
            if (IsReady())
                GameStateController.Instance.OnGameStateChangeLevelComplete.Invoke();
        }
    }
}
