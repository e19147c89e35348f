using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    public class GameStateSceneEnding : GameState
    {
        public override GameStateFactory.GameStates MyState
        {
            get;
        }

        public override void ChangeGameState()
        {
            if (IsReady())
            {
                FirebaseManager.Instance.LogTutorialProgress(1, false);
                PlayerDataHolder.Instance.GetTutorialProgress(1);
            }
        }
    }
}
