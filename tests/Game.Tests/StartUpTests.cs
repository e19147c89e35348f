using System;
using System.IO;
using Google.Play.Review;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

namespace Game.Tests
{
    public class StartUpTests : GameTestBase
    {
        [Fact]
        public void SplashFillsItsBarThenLoadsTheGameWithTheRemoteConfig()
        {
            Engine.Run(3f);
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);
            Assert.InRange(SplashSceneLoadingBarController.Instance.loadingBarImage.fillAmount, 0.5f, 0.7f);

            Engine.Run(3f);

            Assert.Equal("Game", SceneManager.GetActiveScene().name);
            Assert.Equal("control", GlobalVariables.FirebaseRemoteConfigData.ABName);
            Assert.Equal(30, GlobalVariables.FirebaseRemoteConfigData.EnergySetup.EnergyInitialMaxAmount);
            Assert.Equal(3, GlobalVariables.FirebaseRemoteConfigData.RemoteAllTables.TableDatas.Count);
            Assert.True(PlayerPrefs.HasKey("PushToken"));
        }

        [Fact]
        public void ResettingTheSceneGoesBackThroughTheSplashToTheGame()
        {
            Engine.Run(6f);
            Engine.Execute(() => LevelManager.Instance.ResetTheScene());
            Engine.Run(1f);
            Assert.Equal("Splash", SceneManager.GetActiveScene().name);

            Engine.Run(6f);
            Assert.Equal("Game", SceneManager.GetActiveScene().name);
            Assert.Single(UnityEngine.Object.FindObjectsOfType<RemoteConfigController>());
        }

        [Fact]
        public void RemoteKeysOverrideDefaultsAndRemoteTablesMergeOverDefaultTables()
        {
            string file = Path.Combine(Application.persistentDataPath, "remote.json");
            File.WriteAllText(file, "{\"TutorialVersion\": 2, \"GDPRActive\": true, \"RemoteTables\": " +
                "\"{\\\"TableDatas\\\":[{\\\"TableIndex\\\":1,\\\"SlotCount\\\":12},{\\\"TableIndex\\\":7,\\\"SlotCount\\\":4," +
                "\\\"LevelTablePropertiesRemote\\\":{\\\"TargetList\\\":[{\\\"TargetCoinIndex\\\":9}],\\\"SlotInitialValues\\\":[]}," +
                "\\\"BalanceData\\\":{\\\"FirstDealPrice\\\":42}}]}\"}");
            Environment.SetEnvironmentVariable("GAME_REMOTE_CONFIG", file);
            Restart();
            LoadGameScene();

            var config = GlobalVariables.FirebaseRemoteConfigData;
            Assert.Equal(2, config.TutorialVersion);
            Assert.True(config.GDPRActive);
            Assert.Equal(0, config.EnergySetup.EnergyInitialMaxAmount);
            var tables = config.RemoteAllTables.TableDatas;
            Assert.Equal(4, tables.Count);
            Assert.Equal(12, tables.Find(t => t.TableIndex == 1).SlotCount);
            Assert.Equal(5, tables.Find(t => t.TableIndex == 1).LevelTablePropertiesRemote.TargetList[0].TargetCoinIndex);

            var level = new CheckRemoteLevelData().GetLevelData(7);
            Assert.Equal(4, level.GetSlotCount());
            Assert.Equal(42f, level.GetFirstDealPrice());
            Assert.Equal(9, level.GetTargetList()[0].TargetCoinIndex);
        }

        [Fact]
        public void LevelValuesComeFromTheTableData()
        {
            LoadGameScene();
            var level = new CheckRemoteLevelData().GetLevelData(4);

            Assert.Equal(1, level.GetCurrentTableIndex());
            Assert.Equal(SlotType.SlotLocked, level.GetSlotType(4));
            Assert.Equal(200f, level.GetSlotOpenPrice(4));
            Assert.Equal(new[] { 1, 1, 1, 2, 2 }, level.GetSlot(0).PlacedCoinIndexes);
        }

        [Fact]
        public void ChosenABVariantIsKeptAndAppliedAtStart()
        {
            LoadGameScene();
            UnityEngine.Object.FindObjectOfType<ABSanityTestController>().ChangeABType((int)ABTestTypes.B);

            Restart();
            LoadGameScene();

            Assert.Equal("B", FirebaseRemoteController.Instance.remoteConfigData.ABName);
        }

        [Fact]
        public void TrackingIsAskedAndDeviceInfoSentAtStart()
        {
            string[] lines = AnalyticsTests.Lines(() => { Restart(); Engine.Frame(); });

            Assert.Contains(lines, l => l.StartsWith("[analytics] Firebase system_info") && l.Contains("device_model=Stand-in device"));
            Assert.Equal(Unity.Advertisement.IosSupport.ATTrackingStatusBinding.AuthorizationTrackingStatus.AUTHORIZED,
                Unity.Advertisement.IosSupport.ATTrackingStatusBinding.GetAuthorizationTrackingStatus());
        }

        [Fact]
        public void ReviewIsAskedOnceAfterItsDelay()
        {
            var output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try { Engine.Run(605f); }
            finally { Console.SetOut(console); }

            string log = output.ToString();
            Assert.Equal(1, log.Split("[review] review flow requested").Length - 1);
            Assert.Contains("[review] review flow launched", log);
        }
    }
}
