/*
 * Reads, changes and compares the current game state using GameStateFactory.GameStates values.
 */
using EvraZo.GameStatesFactory;

public interface IGameStateFacade
{
	GameStateFactory.GameStates GetCurrentGameState();

	void ChangeGameState(GameStateFactory.GameStates newState);

	bool CheckGameState(GameStateFactory.GameStates checkedGameState);
}
