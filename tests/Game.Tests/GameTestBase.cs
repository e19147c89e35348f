using System;
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>Each test starts the game through the player's scene setup on a fresh data folder.</summary>
    public abstract class GameTestBase : IDisposable
    {
        protected readonly string DataDir;

        protected GameTestBase()
        {
            DataDir = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("GAME_DATA_DIR", DataDir);
            Player.Scenes.Start();
        }

        /// <summary>Runs the splash until the game scene is loaded.</summary>
        protected void LoadGameScene()
        {
            UnityEngine.Engine.Run(6f);
        }

        /// <summary>Quits and starts the player again on the same data folder.</summary>
        protected void Restart()
        {
            Player.Scenes.Start();
        }

        public void Dispose()
        {
            UnityEngine.Engine.Reset();
            Environment.SetEnvironmentVariable("GAME_REMOTE_CONFIG", null);
            try { Directory.Delete(DataDir, true); } catch (IOException) { }
        }
    }
}
