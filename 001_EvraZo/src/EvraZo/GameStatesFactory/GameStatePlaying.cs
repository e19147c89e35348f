/*
 * Playing state whose ChangeGameState invokes the singleton controller's OnGameStateChangePlaying
 * only when IsReady() returns true, and otherwise does nothing.
 */
namespace EvraZo.GameStatesFactory
{
    public class GameStatePlaying : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.PLAYING;

        public override void ChangeGameState()
        {
            if (IsReady())
            {
                GameStateController.Instance.OnGameStateChangePlaying.Invoke();
            }
        }
    }
}
