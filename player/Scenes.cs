// The scenes of the build, as the engine would load them: each builds its GameObjects with the
// project's components and sets their serialized fields as the scene does.
using EvraZo.GameStatesFactory;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Player
{
    public static partial class Scenes
    {
        /// <summary>A fresh start of the game: the engine is reset and scene 0 is loaded.</summary>
        public static void Start()
        {
            Engine.Reset();
            Random.Reseed();
            SceneManager.ClearRegistry();
            SceneManager.Register("Splash", BuildSplash);
            SceneManager.Register("Game", BuildGame);
            Engine.Execute(() => SceneManager.LoadNow(0));
        }

        public static GameObject Create(string name, Transform parent = null)
        {
            GameObject g = new GameObject(name);
            if (parent != null) g.transform.SetParent(parent, false);
            return g;
        }

        private static void BuildGame()
        {
            GameObject camera = Create("Main Camera");
            camera.tag = "MainCamera";
            camera.transform.position = new Vector3(0f, 20f, 0f);
            camera.AddComponent<Camera>();

            GameObject managers = Create("Managers");
            GameStateController states = managers.AddComponent<GameStateController>();
            states.GameStateData = ScriptableObject.CreateInstance<GameStateDataScriptable>();
            managers.AddComponent<GameStateManager>();
            managers.AddComponent<GameEventManager>();
            managers.AddComponent<LogManager>();
            managers.AddComponent<ABSanityTestController>();
            BuildGdpr();
            BuildAnalytics(managers);
            BuildMoney(managers);
            BuildBoard(managers);
            BuildDeal(managers);
            BuildHud(managers);
            BuildRewardedButtons();
            BuildRent();
            BuildShop();
            BuildCamera(camera);
            BuildRaceAndTutorial(managers);
            BuildSettings(managers);
            BuildGamePlayUI();
            BuildIndicators();
            BuildHack();
            BuildHiddenCoins();
        }
    }
}
