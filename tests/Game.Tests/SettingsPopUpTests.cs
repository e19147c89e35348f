using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class SettingsPopUpTests : GameTestBase
    {
        [Fact]
        public void VibrationAndMusicButtonsSwitchOffAndStayOffAfterRestart()
        {
            LoadGameScene();
            Object.FindObjectOfType<SettingsPanel>(true).gameObject.SetActive(true);
            Assert.True(Player.Commands.Click("VibrationButton"));
            Assert.True(Player.Commands.Click("MusicButton"));
            Assert.False(VibrationController.Instance.IsVibrationActive);
            Assert.Equal("VibrationOff", Player.Commands.Find("VibrationButton").GetComponent<Image>().sprite.name);

            Restart();
            LoadGameScene();
            Assert.False(VibrationController.Instance.IsVibrationActive);
            Assert.False(AudioManager.Instance.IsMusicActive);
            Assert.False(AudioManager.Instance.transform.Find("Music").GetComponent<AudioSource>().isPlaying);
            Object.FindObjectOfType<SettingsPanel>(true).gameObject.SetActive(true);
            Assert.Equal("MusicOff", Player.Commands.Find("MusicButton").GetComponent<Image>().sprite.name);
        }

        [Fact]
        public void VersionTapsShowTheFirebaseIdAndTheDebugConsoleOpensTheHubPanels()
        {
            LoadGameScene();
            Assert.True(Player.Commands.Click("SettingsButton"));
            Assert.Equal(Application.version, Player.Commands.Find("VersionButton/Label").GetComponent<TMP_Text>().text);
            for (int i = 0; i < 5; i++) Player.Commands.Click("VersionButton");
            string id = Player.Commands.Find("FirebaseID").GetComponent<TMP_Text>().text;
            Assert.False(string.IsNullOrEmpty(id));
            Assert.True(Player.Commands.Click("CopyButton"));
            Assert.Equal(id, GUIUtility.systemCopyBuffer);

            Assert.True(Player.Commands.Click("DebugConsoleButton"));
            Assert.Null(Player.Commands.Find("SettingsPopUp"));
            Assert.True(Player.Commands.Click("CameraButton"));
            Player.Commands.Find("PosY").GetComponent<Slider>().value = 40f;
            CameraFollow follow = Object.FindObjectOfType<CameraSettings>().CameraFollow;
            Assert.Equal(40f, follow.PositionOffset.y);
            Assert.True(Player.Commands.Click("CameraResetButton"));
            Assert.Equal(20f, follow.PositionOffset.y);
            Assert.True(Player.Commands.Click("CameraSettingsPanel/CloseButton"));
            Assert.True(Player.Commands.Click("ControlButton"));
            Assert.True(Player.Commands.Click("ControlSettingsPanel/CloseButton"));
            Assert.True(Player.Commands.Click("EnergyButton"));
            Player.Commands.Find("ResourceCanvas/EnergySettingsPanel/MaxEnergyAmount").GetComponent<Slider>().value = 7f;
            Assert.Equal(7, EnergyController.Instance.GetMaxEnergyAmount());
            Assert.True(Player.Commands.Click("EnergySettingsPanel/CloseButton"));
            Assert.True(Player.Commands.Find("SettingsCanvas/SettingsPanel").activeSelf);
        }
    }
}
