/*
 * Every concrete subclass reports a unique MyState value, which GameStateFactory uses as its
 * lookup key.
 */
namespace EvraZo.GameStatesFactory
{
    public abstract class GameState
    {
        public abstract GameStateFactory.GameStates MyState { get; }
        public abstract void ChangeGameState();

        protected bool IsReady()
        {
            return GameStateController.Instance != null;
        }
    }
}
