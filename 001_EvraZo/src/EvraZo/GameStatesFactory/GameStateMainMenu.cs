/*
 * Defines the game state for MAIN_MENU; the factory can create it, and its ChangeGameState raises
 * the controller's event of that state.
 */
namespace EvraZo.GameStatesFactory
{
    public class GameStateMainMenu : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.MAIN_MENU;

        public override void ChangeGameState()
        {
            if (IsReady())
                GameStateController.Instance.OnGameStateChangeMainMenu.Invoke();
        }
    }
}
