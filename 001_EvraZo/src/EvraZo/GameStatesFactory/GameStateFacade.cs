/*
 * Gives callers getting, setting and comparing of the current state. Every call reaches through
 * GameStateController.Instance into its GameStateData, so a controller must exist first.
 */
namespace EvraZo.GameStatesFactory
{
    public class GameStateFacade : IGameStateFacade
    {
        public GameStateFactory.GameStates GetCurrentGameState()
        {
            return GameStateController.Instance.GameStateData.CurrentGameState;
        }

        public void ChangeGameState(GameStateFactory.GameStates newState)
        {
            GameStateController.Instance.GameStateData.ChangeState(newState);
            GameStateController.Instance.CurrentGameState = GameStateFactory.GetGameState(newState);
            GameStateController.Instance.CurrentGameState.ChangeGameState();
            GameStateController.Instance.InvokeOnGameStateChange(newState);
        }

        public bool CheckGameState(GameStateFactory.GameStates checkedState)
        {
            return GetCurrentGameState() == checkedState;
        }
    }
}
