/*
 * Defines the game state for the FINAL_MOMENTUM value; the factory can create it, and its
 * ChangeGameState does nothing.
 */
using EvraZo.GameStatesFactory;
using UnityEngine;

public class GameStateFinalMomentum : GameState
{
    public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.FINAL_MOMENTUM;

    public override void ChangeGameState()
    {
        
    }
}
