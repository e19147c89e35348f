using System;
using System.IO;
using System.Linq;
using EvraZo.GameStatesFactory;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class AnalyticsTests : GameTestBase
    {
        /// <summary>The analytics lines printed while the action runs.</summary>
        public static string[] Lines(Action action)
        {
            TextWriter old = Console.Out;
            var output = new StringWriter();
            Console.SetOut(output);
            try { action(); }
            finally { Console.SetOut(old); }
            return output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).Where(l => l.StartsWith("[analytics]")).ToArray();
        }

        [Fact]
        public void LogControllerSendsEachSetResultOnce()
        {
            LoadGameScene();
            LogController.Instance.firebasefetchsuccessfull = "fetched";

            string[] lines = Lines(() => { Engine.Frame(); Engine.Frame(); });

            Assert.Equal(new[] {
                "[analytics] ByteBrew FirebaseSuccessfullFetch",
                "[analytics] Firebase FirebaseSuccessfullFetch FirebaseSuccessfullFetch=fetched" }, lines);
        }

        [Fact]
        public void SceneEndingLogsTheTutorialStep()
        {
            LoadGameScene();
            string[] lines = Lines(() => GameStateManager.Instance.ChangeState(GameStateFactory.GameStates.SCENE_ENDING));

            Assert.Equal(new[] { "[analytics] Firebase tutorial_progress step=1 completed=0" }, lines);
        }
    }
}
