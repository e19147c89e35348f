using System;
using System.Linq;
using LionStudios.GDPR;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class GdprTests : GameTestBase
    {
        private static string TextAt(string path) { return Commands.Find(path).GetComponent<Text>().text; }

        public GdprTests()
        {
            string file = System.IO.Path.Combine(Application.persistentDataPath, "remote.json");
            System.IO.File.WriteAllText(file, "{\"GDPRActive\": true}");
            System.Environment.SetEnvironmentVariable("GAME_REMOTE_CONFIG", file);
            Restart();
            LoadGameScene();
        }

        [Fact]
        public void FirstStartOpensThePopupAndAwesomeGrantsAll()
        {
            int opened = 0, closed = 0;
            Action onOpen = () => opened++, onClosed = () => closed++;
            BribeNor.OnOpen += onOpen;
            BribeNor.OnClosed += onClosed;
            try
            {
                Restart();
                LoadGameScene();
                Assert.Equal(1, opened);
                Assert.Equal("Your privacy", TextAt("Consent/Title"));

                Assert.True(Commands.Click("Awesome"));

                Assert.Null(Commands.Find("Consent"));
                Assert.Equal(1, closed);
                Assert.True(BribeNor.AnalyticsConsentGranted && BribeNor.AdConsentGranted);
            }
            finally { BribeNor.OnOpen -= onOpen; BribeNor.OnClosed -= onClosed; }
        }

        [Fact]
        public void ToggledChoiceIsKeptAndThePopupStaysShutAfterRestart()
        {
            int analytics = 0, ads = 0, completed = 0;
            Action onAnalytics = () => analytics++, onAds = () => ads++, onCompleted = () => completed++;
            BribeNor.OnAnalyticsConsentUpdated += onAnalytics;
            BribeNor.OnAdConsentUpdated += onAds;
            BribeNor.OnCompleted += onCompleted;
            try
            {
                Engine.Frame();
                Commands.Click("Manage");
                Commands.Click("Analytics");
                Commands.Click("Ads");
                Commands.Click("Ads");
                Commands.Click("Accept");
                Assert.Equal((1, 2, 1), (analytics, ads, completed));
            }
            finally
            {
                BribeNor.OnAnalyticsConsentUpdated -= onAnalytics;
                BribeNor.OnAdConsentUpdated -= onAds;
                BribeNor.OnCompleted -= onCompleted;
            }

            Restart();
            LoadGameScene();

            Assert.Null(Commands.Find("Panels"));
            Assert.True(BribeNor.Completed);
            Assert.True(BribeNor.AnalyticsConsentGranted);
            Assert.False(BribeNor.AdConsentGranted);
        }

        [Fact]
        public void DecliningShowsTheBannerUntilBothAreGrantedFromIt()
        {
            Engine.Frame();
            Commands.Click("Manage");
            Commands.Click("Accept");

            GameObject banner = Commands.Find("FixItBanner");
            Assert.Equal(120f, banner.GetComponent<RectTransform>().sizeDelta.y);
            Commands.Click("FixItBanner");
            Commands.Click("Manage");
            Commands.Click("Analytics");
            Commands.Click("Ads");
            Commands.Click("Accept");
            Assert.True(BribeNor.AnalyticsConsentGranted && BribeNor.AdConsentGranted);
            Assert.False(banner.activeSelf);
        }

        [Fact]
        public void PrivacyButtonOpensThePageWithItsLinksAndHidesItself()
        {
            Engine.Frame();
            Commands.Click("Awesome");
            GDPRSettings.AddPrivacyLink("https://example.com/partners");

            Commands.Click("GDPRButton");

            Assert.Null(Commands.Find("GDPRButton"));
            Assert.Equal(new[] { "https://example.com/privacy", "https://example.com/ads-privacy", "https://example.com/partners" },
                Commands.Find("PrivacyPage/Links").GetComponentsInChildren<Text>().Select(t => t.text));
            Commands.Click("Close");
            Assert.NotNull(Commands.Find("GDPRButton"));
        }

        [Fact]
        public void ViewFollowsSettingsLanguageAndScreenShape()
        {
            SystemLanguage language = Application.systemLanguage;
            Application.systemLanguage = SystemLanguage.German;
            Screen.width = 1920; Screen.height = 1080;
            try
            {
                Restart();
                LoadGameScene();
                Commands.Click("Manage");

                Assert.Null(Commands.Find("Vertical"));
                Assert.NotNull(Commands.Find("Horizontal/Accept"));
                Text title = BribeNor.GetGDPR().transform.Find("Panels/Choices/Title").GetComponent<Text>();
                Text consentTitle = BribeNor.GetGDPR().transform.Find("Panels/Consent/Title").GetComponent<Text>();
                Assert.Equal("Deine Privatsphäre", consentTitle.text);
                Assert.Equal(GDPRSettings.Get().titleFontColor, consentTitle.color);
                BribeNor.GetGDPR().GetComponent<GDPRView>().ScaleFonts(2f);
                Assert.Equal(28, title.fontSize);
            }
            finally { Application.systemLanguage = language; Screen.width = 1080; Screen.height = 1920; }
        }
    }
}
