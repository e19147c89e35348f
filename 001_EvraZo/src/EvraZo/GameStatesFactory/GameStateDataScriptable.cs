/*
 * Keeps the current and previous game state in an asset created from the editor menu, so every
 * object that references the asset sees the same values. ChangeState takes its target as an
 * argument, while TestState takes it from the TestGameState field; both then follow the same
 * steps.
 */
using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    [CreateAssetMenu(fileName = "GameStateData", menuName = "EvraZo/Game State Factory/Game State Data")]
    public class GameStateDataScriptable : ScriptableObject
    {
        public GameStateFactory.GameStates PrevGameState;
        public GameStateFactory.GameStates CurrentGameState;
        public GameStateFactory.GameStates TestGameState;

        public void ChangeState(GameStateFactory.GameStates state)
        {
            // A request for the state that is already current is only logged, so PrevGameState is
            // never overwritten with that same state.
            if (state == CurrentGameState)
            {
                Debug.Log("CurentGameState = " + state);
                return;
            }
            Debug.Log("You attend to change state from " + CurrentGameState + " to " + state);

            PrevGameState = CurrentGameState;
            CurrentGameState = state;
        }
        public void TestState()
        {
            if (TestGameState == CurrentGameState)
            {
                Debug.Log("CurentGameState = " + TestGameState);
                return;
            }
            Debug.Log("You attend to change state from " + CurrentGameState + " to " + TestGameState);
            PrevGameState = CurrentGameState;
            CurrentGameState = TestGameState;
        }
    }
}
