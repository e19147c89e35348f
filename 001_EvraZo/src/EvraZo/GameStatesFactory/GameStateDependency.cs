/*
 * Base component for anything that reacts to game-state changes. In Start it subscribes one
 * virtual method to each of the controller's twelve events, the general one and one per state. In
 * OnDestroy it removes the same method groups. Subclasses override only the callbacks they need,
 * and the rest stay empty. Start reads GameStateController.Instance, so the controller's Awake
 * must already have run. Unity runs every Awake in a scene before any Start, which makes a
 * controller in the same scene enough.
 */
using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    public class GameStateDependency : MonoBehaviour
    {
        /// <summary>
        /// Start is not virtual. A subclass that declares its own Start hides this one, so it must
        /// call base.Start() or none of these listeners is added.
        /// </summary>
        protected void Start()
        {
            // If Instance is still null here, this line throws a NullReferenceException and none
            // of the subscriptions below happen.
            GameStateController.Instance.OnGameStateChange.AddListener(OnStateChangeCallback);
            
            GameStateController.Instance.OnGameStateChangeMainMenu.AddListener(OnStateChangeMainMenuCallback);
            GameStateController.Instance.OnGameStateChangePlaying.AddListener(OnStateChangePlayingCallback);
            GameStateController.Instance.OnGameStateChangeLevelComplete.AddListener(OnStateChangeLevelCompleteCallback);
            GameStateController.Instance.OnGameStateChangeLevelFail.AddListener(OnStateChangeLevelFailCallback);
            GameStateController.Instance.OnGameStateChangeFinalMomentum.AddListener(OnStateChangeFinalMomentumCallback);
            GameStateController.Instance.OnGameStateChangePause.AddListener(OnStateChangePauseCallback);
            GameStateController.Instance.OnGameStateChangeSettings.AddListener(OnStateChangeSettingsCallback);
            GameStateController.Instance.OnGameStateChangeTutorial.AddListener(OnStateChangeTutorial);
            GameStateController.Instance.OnGameStateChangeSceneIntro.AddListener(OnStateChangeSceneIntro);
            GameStateController.Instance.OnGameStateChangeSceneEnding.AddListener(OnStateChangeSceneEnding);
            GameStateController.Instance.OnGameStateChangeTableChanging.AddListener(OnStateChangeTableChanging);
        }

        /// <summary>
        /// Runs on every InvokeOnGameStateChange call and receives the new state. Overriding this
        /// one method is enough to react to all states with a switch.
        /// </summary>
        public virtual void OnStateChangeCallback(GameStateFactory.GameStates state)
        {
            
        }
        /// <summary>
        /// The per-state callbacks take no arguments and run only when the matching UnityEvent is
        /// invoked.
        /// </summary>
        public virtual void OnStateChangeMainMenuCallback()
        {
            
        }
        public virtual void OnStateChangePlayingCallback()
        {
            
        }
        public virtual void OnStateChangeLevelCompleteCallback()
        {
            
        }
        public virtual void OnStateChangeLevelFailCallback()
        {
            
        }
        public virtual void OnStateChangeFinalMomentumCallback()
        {
            
        }
        public virtual void OnStateChangePauseCallback()
        {
            
        }
        public virtual void OnStateChangeSettingsCallback()
        {
            
        }
        public virtual void OnStateChangeTutorial()
        {
            
        }
        public virtual void OnStateChangeSceneIntro()
        {
            
        }
        public virtual void OnStateChangeSceneEnding()
        {
            
        }
        public virtual void OnStateChangeTableChanging()
        {
            
        }

        /// <summary>
        /// Removing listeners stops the destroyed component from being called through the
        /// controller's events. A subclass that declares its own OnDestroy must call this one, or
        /// the removals are skipped.
        /// </summary>
        public void OnDestroy()
        {
            // The controller may already be gone, for example when the scene unloads. In that case
            // there is nothing left to unsubscribe from.
            if (GameStateController.Instance != null)
            {
                GameStateController.Instance.OnGameStateChange.RemoveListener(OnStateChangeCallback);
            
                GameStateController.Instance.OnGameStateChangeMainMenu.RemoveListener(OnStateChangeMainMenuCallback);
                GameStateController.Instance.OnGameStateChangePlaying.RemoveListener(OnStateChangePlayingCallback);
                GameStateController.Instance.OnGameStateChangeLevelComplete.RemoveListener(OnStateChangeLevelCompleteCallback);
                GameStateController.Instance.OnGameStateChangeLevelFail.RemoveListener(OnStateChangeLevelFailCallback);
                GameStateController.Instance.OnGameStateChangeFinalMomentum.RemoveListener(OnStateChangeFinalMomentumCallback);
                GameStateController.Instance.OnGameStateChangePause.RemoveListener(OnStateChangePauseCallback);
                GameStateController.Instance.OnGameStateChangeSettings.RemoveListener(OnStateChangeSettingsCallback);
                GameStateController.Instance.OnGameStateChangeTutorial.RemoveListener(OnStateChangeTutorial);
                GameStateController.Instance.OnGameStateChangeSceneIntro.RemoveListener(OnStateChangeSceneIntro);
                GameStateController.Instance.OnGameStateChangeSceneEnding.RemoveListener(OnStateChangeSceneEnding);
                GameStateController.Instance.OnGameStateChangeTableChanging.RemoveListener(OnStateChangeTableChanging);
            }
           
        }
    }
}
