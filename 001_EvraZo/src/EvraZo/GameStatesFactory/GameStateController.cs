/*
 * Holds the scene's single GameStateController and its events. Awake stores the most recently
 * woken instance in Instance. Facades and listeners reach the controller through Instance, so a
 * controller must have woken before any of them run. Other components listen either to the general
 * event, which carries the state enum, or to per-state events that take no arguments.
 */
using UnityEngine;
using UnityEngine.Events;

namespace EvraZo.GameStatesFactory
{
    public class GameStateController : MonoBehaviour
    {
        /// <summary>
        /// GameStateFacade reads and changes the current state through this object; CurrentGameState
        /// holds the state object that a change runs.
        /// </summary>
        public GameStateDataScriptable GameStateData;
        
        private static GameStateController _instance;
        public static GameStateController Instance { get { return _instance; } private set { _instance = value; } }
        
        public UnityEvent<GameStateFactory.GameStates> OnGameStateChange;
        public UnityEvent OnGameStateChangeMainMenu;
        public UnityEvent OnGameStateChangePlaying;
        public UnityEvent OnGameStateChangeLevelComplete;
        public UnityEvent OnGameStateChangeLevelFail;
        public UnityEvent OnGameStateChangeFinalMomentum;
        public UnityEvent OnGameStateChangePause;
        public UnityEvent OnGameStateChangeSettings;
        public UnityEvent OnGameStateChangeTutorial;
        public UnityEvent OnGameStateChangeSceneIntro;
        public UnityEvent OnGameStateChangeSceneEnding;
        public UnityEvent OnGameStateChangeTableChanging;
        public GameState CurrentGameState;
        private void Awake()
        {
            Instance = this;
        }
        /// <summary>
        /// Raises only the general event. None of the per-state events is invoked here.
        /// </summary>
        public void InvokeOnGameStateChange(GameStateFactory.GameStates state)
        {
            OnGameStateChange?.Invoke(state);
        }
    }
}
