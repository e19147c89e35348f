/*
 * Scene-ending state: when IsReady() returns true, ChangeGameState first invokes the controller's
 * OnGameStateChangeSceneEnding. It then calls FirebaseManager.LogTutorialProgress and
 * PlayerDataHolder.GetTutorialProgress, both with the value 1.
 */
using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    public class GameStateSceneEnding : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.SCENE_ENDING;

        public override void ChangeGameState()
        {
            if (IsReady())
            {
                GameStateController.Instance.OnGameStateChangeSceneEnding.Invoke();
                FirebaseManager.Instance.LogTutorialProgress(1, false);
                PlayerDataHolder.Instance.GetTutorialProgress(1);
            }
        }
    }
}
