using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class SettingsTests : GameTestBase
    {
        private static AudioSource SoundSource() { return AudioManager.Instance.transform.Find("Sound").GetComponent<AudioSource>(); }

        [Fact]
        public void SoundToggleSwitchesSoundAndIsKeptAcrossStarts()
        {
            LoadGameScene();
            Assert.True(AudioManager.Instance.IsAudioActive);
            Assert.True(VibrationController.Instance.IsVibrationActive);
            UnityEngine.Object.FindObjectOfType<SettingsPanelController>().OnSettingsButtonClicked();
            Player.Commands.Find("SoundToggle").GetComponent<Button>().onClick.Invoke();
            Assert.False(AudioManager.Instance.IsAudioActive);
            Assert.True(Player.Commands.Find("SoundToggle/Off").activeInHierarchy);

            Restart();
            LoadGameScene();
            Assert.False(AudioManager.Instance.IsAudioActive);
            Assert.False(AudioManager.Instance.transform.Find("Music").GetComponent<AudioSource>().isPlaying);
            UnityEngine.Object.FindObjectOfType<SettingsPanelController>().OnSettingsButtonClicked();
            Assert.True(Player.Commands.Find("SoundToggle/Off").activeInHierarchy);
        }

        [Fact]
        public void MergePlaysItsSoundOnlyWithSoundOn()
        {
            LoadGameScene();
            AudioManager.Instance.IsAudioActive = false;
            AudioClip before = SoundSource().lastOneShot;
            GameEventManager.Instance.Raise(new MergeEventParameters(), EventTypes.MERGE);
            Assert.Same(before, SoundSource().lastOneShot);

            AudioManager.Instance.IsAudioActive = true;
            GameEventManager.Instance.Raise(new MergeEventParameters(), EventTypes.MERGE);
            Assert.Equal("MergeClip", SoundSource().lastOneShot.name);
        }

        [Fact]
        public void QualityOfTheDeviceTierIsAppliedAndKept()
        {
            LoadGameScene();
            int tier = new[] { 2048, 4096, 8192 }.Count(ram => SystemInfo.systemMemorySize >= ram);
            QualitySettingsGeneral general = QualitySettingsGeneral.Instance;
            UniversalRenderPipelineAsset[] assets = { general.VeryLowUniversalRenderPipelineAsset, general.LowUniversalRenderPipelineAsses, general.MediumUniversalRenderPipelineAsset, general.HighUniversalRenderPipelineAsset };
            Assert.Equal(tier, (int)general.CurrentDeviceCapability);
            Assert.Equal(tier, QualitySettings.GetQualityLevel());
            Assert.Equal(new[] { 0.5f, 0.7f, 0.85f, 1f }[tier], assets[tier].renderScale);
            Assert.Equal(tier, PlayerPrefs.GetInt("quality_device_type", -1));
            if (tier < 2) Assert.Equal(LightShadows.None, general.directionalLight.shadows);
            Assert.Equal(ApplicationChrome.States.Hidden, ApplicationChrome.navigationBarState);
        }

        [Fact]
        public void QualityPanelOpensOnTheValuesInEffectAndItsSliderChangesThem()
        {
            LoadGameScene();
            QualitySettingsGeneral general = QualitySettingsGeneral.Instance;
            UniversalRenderPipelineAsset[] assets = { general.VeryLowUniversalRenderPipelineAsset, general.LowUniversalRenderPipelineAsses, general.MediumUniversalRenderPipelineAsset, general.HighUniversalRenderPipelineAsset };
            float tierScale = assets[(int)general.CurrentDeviceCapability].renderScale;
            UnityEngine.Object.FindObjectOfType<SettingsPanelController>().OnSettingsButtonClicked();
            Player.Commands.Find("QualityButton").GetComponent<Button>().onClick.Invoke();
            Assert.Equal(tierScale, Player.Commands.Find("RenderScale").GetComponent<Slider>().value);
            Assert.Equal(Application.targetFrameRate, Player.Commands.Find("FPS").GetComponent<Slider>().value);
            Player.Commands.Find("RenderScale").GetComponent<Slider>().value = 0.6f;
            Assert.Equal(0.6f, assets[(int)general.CurrentDeviceCapability].renderScale);

            Restart();
            LoadGameScene();
            general = QualitySettingsGeneral.Instance;
            UnityEngine.Object.FindObjectOfType<SettingsPanelController>().OnQualitySettingsButtonClicked();
            Assert.Equal(tierScale, Player.Commands.Find("RenderScale").GetComponent<Slider>().value);
        }

        [Fact]
        public void EachTableShowsItsLevelsThemeFromTheStartOfTheTable()
        {
            LoadGameScene();
            Assert.Equal("Floor1", Player.Commands.Find("Floor").GetComponent<MeshRenderer>().material.name);
            GlobalVariables.CurrentLevelData.SetTargetList(new System.Collections.Generic.List<Target> { new Target { TargetCoinIndex = 2 } });
            TableManager.Instance.GetCurrentActiveTable().GetSlotController().SlotSystems[0].GetSlotOpened().Merge(0);
            Engine.Run(3f);
            Assert.True(Player.Commands.Click("ContinueButton"));
            Engine.Run(2f);
            Assert.Equal(2, GlobalVariables.CurrentLevelData.GetLevelThemeValue());
            Assert.Equal("TopShadow2", Player.Commands.Find("TopShadow").GetComponent<Image>().sprite.name);
            Assert.Equal("Floor2", Player.Commands.Find("Floor").GetComponent<MeshRenderer>().material.name);
        }
    }
}
