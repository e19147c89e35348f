/*
 * Scene-intro state whose ChangeGameState invokes OnGameStateChangeSceneIntro on the
 * GameStateController singleton, gated on IsReady() returning true.
 */
using UnityEngine;

namespace EvraZo.GameStatesFactory
{
    public class GameStateSceneIntro : GameState
    {
        public override GameStateFactory.GameStates MyState => GameStateFactory.GameStates.SCENE_INTRO;

        public override void ChangeGameState()
        {
            if (IsReady())
            {
                GameStateController.Instance.OnGameStateChangeSceneIntro.Invoke();
            }
        }
    }
}
