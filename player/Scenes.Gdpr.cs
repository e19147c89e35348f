// The GDPR part of the game scene: the settings' privacy button (GDPRController), the consent popup
// prefab (BribeNor with its prompts, toggles, banner and privacy page), the GDPRLink prefab, the
// GDPRSettings asset and the popup's strings, registered with Resources where the plug-in loads them.
using LionStudios.GDPR;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        // One asset for the run, as GDPRSettings.Get keeps the first it loads; each build refills it.
        private static GDPRSettings gdprSettings;

        private const string GdprEnglish =
            "Panels/Consent/Title=Your privacy\n" +
            "Panels/Consent/Body={appName} uses data to improve the game and show ads. Choose what you allow.\n" +
            "Panels/Consent/Awesome/Label=Awesome!\n" +
            "Panels/Consent/Manage/Label=Manage data settings\n" +
            "Panels/Consent/Privacy/Label=Privacy policy\n" +
            "Panels/Choices/Title=Data settings\n" +
            "Panels/Choices/Analytics/Label=Analytics\n" +
            "Panels/Choices/Ads/Label=Personalised ads\n" +
            "Panels/Choices/Vertical/Accept/Label=Accept\n" +
            "Panels/Choices/Vertical/Back/Label=Back\n" +
            "Panels/Choices/Horizontal/Accept/Label=Accept\n" +
            "Panels/Choices/Horizontal/Back/Label=Back\n" +
            "Panels/PrivacyPage/Title=Privacy policies\n" +
            "Panels/PrivacyPage/Close/Label=Close\n" +
            "FixItBanner/Message=Some features need your consent. Tap to change your choice.";
        private const string GdprGerman =
            "Panels/Consent/Title=Deine Privatsphäre\n" +
            "Panels/Consent/Body={appName} nutzt Daten, um das Spiel zu verbessern und Werbung zu zeigen. Wähle, was du erlaubst.\n" +
            "Panels/Consent/Awesome/Label=Super!\n" +
            "Panels/Consent/Manage/Label=Dateneinstellungen\n" +
            "Panels/Consent/Privacy/Label=Datenschutzerklärung\n" +
            "Panels/Choices/Title=Dateneinstellungen\n" +
            "Panels/Choices/Analytics/Label=Analyse\n" +
            "Panels/Choices/Ads/Label=Personalisierte Werbung\n" +
            "Panels/Choices/Vertical/Accept/Label=Bestätigen\n" +
            "Panels/Choices/Vertical/Back/Label=Zurück\n" +
            "Panels/Choices/Horizontal/Accept/Label=Bestätigen\n" +
            "Panels/Choices/Horizontal/Back/Label=Zurück\n" +
            "Panels/PrivacyPage/Title=Datenschutzerklärungen\n" +
            "Panels/PrivacyPage/Close/Label=Schließen\n" +
            "FixItBanner/Message=Einige Funktionen brauchen deine Zustimmung. Tippe, um deine Wahl zu ändern.";

        private static void BuildGdpr()
        {
            // Prefabs live under an inactive holder: out of sight, their components not awake.
            GameObject prefabs = Create("Prefabs");
            prefabs.SetActive(false);

            GameObject link = Create("GDPRLink", prefabs.transform);
            link.AddComponent<PrivacyLink>();
            link.AddComponent<Image>();
            Create("Url", link.transform).AddComponent<Text>();
            Resources.Register("GDPRLink", link);

            if (gdprSettings == null) gdprSettings = ScriptableObject.CreateInstance<GDPRSettings>();
            gdprSettings.appName = "Coin Merge";
            gdprSettings.showFixItBannerOnDecline = true;
            gdprSettings.fixItBannerHeight = 120f;
            gdprSettings.gdprPrefab = BuildGdprPopup(prefabs.transform);
            gdprSettings.font = null;
            gdprSettings.fontScale = 1f;
            gdprSettings.titleFontColor = new Color(0f, 0f, 0f, 1f);
            gdprSettings.baseFontColor = new Color(0.2f, 0.2f, 0.2f, 1f);
            gdprSettings.secondaryColor = new Color(0.3f, 0.6f, 1f, 1f);
            gdprSettings.showBorders = true;
            gdprSettings.backgroundColor = Color.white;
            gdprSettings.privacyLinks = new System.Collections.Generic.List<string> { "https://example.com/privacy", "https://example.com/ads-privacy" };
            Resources.Register("GDPRSettings", gdprSettings);
            Resources.Register("GDPRLocalization/English", new TextAsset(GdprEnglish));
            Resources.Register("GDPRLocalization/German", new TextAsset(GdprGerman));

            GameObject settings = Create("Settings");
            GDPRController controller = settings.AddComponent<GDPRController>();
            controller.GDPRButton = GdprButton("GDPRButton", settings.transform, controller.GetGDPR);
            controller.GDPRButton.GetComponentInChildren<Text>().text = "Privacy";
        }

        private static BribeNor BuildGdprPopup(Transform parent)
        {
            GameObject root = Create("GDPR", parent);
            BribeNor popup = root.AddComponent<BribeNor>();
            GDPRLocalization localization = root.AddComponent<GDPRLocalization>();
            localization.availableLanguages.Add(SystemLanguage.English);
            localization.availableLanguages.Add(SystemLanguage.German);
            GDPRView view = root.AddComponent<GDPRView>();

            popup._Panels = Create("Panels", root.transform);
            Image background = popup._Panels.AddComponent<Image>();
            Image border = popup._Panels.AddComponent<Image>();

            GameObject consent = Create("Consent", popup._Panels.transform);
            Text title = Create("Title", consent.transform).AddComponent<Text>();
            Text body = Create("Body", consent.transform).AddComponent<Text>();
            Image awesome = GdprButton("Awesome", consent.transform, popup.Awesome).GetComponent<Image>();
            GdprButton("Manage", consent.transform, () => BribeNor.GetGDPR().ShowPrompt(1));
            GdprButton("Privacy", consent.transform, () => BribeNor.GetGDPR().ShowPrompt(2));

            GameObject choices = Create("Choices", popup._Panels.transform);
            Create("Title", choices.transform).AddComponent<Text>();
            popup._AnalyticsConsentToggle = GdprToggle("Analytics", choices.transform);
            popup._AdConsentToggle = GdprToggle("Ads", choices.transform);
            GDPRScreenTwoControl screenTwo = choices.AddComponent<GDPRScreenTwoControl>();
            GameObject vertical = Create("Vertical", choices.transform);
            GameObject horizontal = Create("Horizontal", choices.transform);
            foreach (GameObject layout in new[] { vertical, horizontal })
            {
                GdprButton("Accept", layout.transform, () => BribeNor.GetGDPR().Accept(true));
                GdprButton("Back", layout.transform, () => BribeNor.GetGDPR().ShowPrompt(0));
            }
            SetField(screenTwo, "_vertical", vertical.AddComponent<VerticalLayoutGroup>());
            SetField(screenTwo, "_horizontal", horizontal.AddComponent<HorizontalLayoutGroup>());

            GameObject privacy = Create("PrivacyPage", popup._Panels.transform);
            Create("Title", privacy.transform).AddComponent<Text>();
            Create("Links", privacy.transform).AddComponent<PrivacyLinksView>();
            GdprButton("Close", privacy.transform, () => BribeNor.GetGDPR().Accept(true));
            popup._Prompts = new[] { consent, choices, privacy };
            popup._Panels.SetActive(false);

            popup._FixItBanner = new GameObject("FixItBanner", typeof(RectTransform));
            popup._FixItBanner.transform.SetParent(root.transform, false);
            popup._FixItBanner.AddComponent<Button>().onClick.AddListener(() => BribeNor.GetGDPR().ShowPrompt(0));
            Create("Message", popup._FixItBanner.transform).AddComponent<Text>();
            popup._FixItBanner.SetActive(false);

            SetField(view, "backgroundImageList", new System.Collections.Generic.List<Image> { background });
            SetField(view, "secondaryImageList", new System.Collections.Generic.List<Image> { awesome });
            SetField(view, "borderImageList", new System.Collections.Generic.List<Image> { border });
            SetField(view, "titleTextList", new System.Collections.Generic.List<Text> { title });
            SetField(view, "textList", new System.Collections.Generic.List<Text> { body });
            return popup;
        }

        private static GameObject GdprButton(string name, Transform parent, UnityAction onClick)
        {
            GameObject g = Create(name, parent);
            g.AddComponent<Image>();
            g.AddComponent<Button>().onClick.AddListener(onClick);
            Create("Label", g.transform).AddComponent<Text>();
            return g;
        }

        private static LionStudios.GDPR.Toggle GdprToggle(string name, Transform parent)
        {
            GameObject g = Create(name, parent);
            LionStudios.GDPR.Toggle toggle = g.AddComponent<LionStudios.GDPR.Toggle>();
            Create("Label", g.transform).AddComponent<Text>();
            toggle.on = Create("On", g.transform);
            toggle.on.AddComponent<Text>().text = "[x]";
            toggle.off = Create("Off", g.transform);
            toggle.off.AddComponent<Text>().text = "[ ]";
            return toggle;
        }
    }
}
