/*
 * Passes game-state changes, checks against a given state and current-state queries straight to a
 * GameStateFacade, adding no logic or state of its own.
 */
using EvraZo.GameStatesFactory;

public class GameStateAdapter : IGameStateFacade
{ 
    private GameStateFacade Facade = new GameStateFacade();

    public void ChangeGameState(GameStateFactory.GameStates newState)
    {
        Facade.ChangeGameState(newState);
    }

    public bool CheckGameState(GameStateFactory.GameStates checkedGameState)
    {
        return Facade.CheckGameState(checkedGameState);
    }

    public GameStateFactory.GameStates GetCurrentGameState()
    {
        return Facade.GetCurrentGameState();
    }
}
