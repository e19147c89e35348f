using System.Collections.Generic;
using EvraZo.SaveLoadManager;
using Xunit;

namespace Game.Tests
{
    public class SaveTests : GameTestBase
    {
        [Fact]
        public void SavedDataAndLevelProgressComeBackAfterRestart()
        {
            var data = new QualityData { FPS = 45, RenderScale = 0.75f, IsFirstInstall = true };
            new DataManagerFacadeAdapter().Save(data, "Quality");
            new PlayerPrefManagerFacade().SaveLevelProgress(7);

            Restart();

            var loaded = new DataManagerFacadeAdapter().Load<QualityData>("Quality");
            Assert.Equal(45, loaded.FPS);
            Assert.Equal(0.75f, loaded.RenderScale);
            Assert.True(loaded.IsFirstInstall);
            Assert.Equal(7, new PlayerPrefManagerFacade().LoadLevelProgress());
        }

        [Fact]
        public void NothingSavedLoadsAsDefault()
        {
            Assert.Null(new DataManagerFacadeAdapter().Load<QualityData>());
            Assert.Equal(0, new PlayerPrefManagerFacade().LoadLevelProgress());
        }
    }
}
