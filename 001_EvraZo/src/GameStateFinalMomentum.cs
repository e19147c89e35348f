/*
 * Defines the game state for the FINAL_MOMENTUM value; the factory can create it, and its
 * ChangeGameState raises the controller's event of that state.
 */
using EvraZo.GameStatesFactory;
using UnityEngine;

public class GameStateFinalMomentum : GameState
{
    public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.FINAL_MOMENTUM;

    public override void ChangeGameState()
    {
        if (IsReady())
            GameStateController.Instance.OnGameStateChangeFinalMomentum.Invoke();
    }
}
