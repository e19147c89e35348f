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
    }
}
