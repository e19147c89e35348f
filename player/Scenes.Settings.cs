// The game scene's settings objects: the sound (music and effects sources with their clips), the
// haptics, the quality by device tier with its light and render pipeline assets, the themes, and the
// settings hub with its panels, the quality panel's sliders and the sound toggle, and the settings popup.
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildSettings(GameObject managers)
        {
            GameObject audio = Create("AudioManager", managers.transform);
            AudioManager audioManager = audio.AddComponent<AudioManager>();
            SetField(audioManager, "musicSource", Create("Music", audio.transform).AddComponent<AudioSource>());
            SetField(audioManager, "soundSource", Create("Sound", audio.transform).AddComponent<AudioSource>());
            foreach (string clip in new[] { "BackgroundMusic", "MergeClip", "DealClip", "ShuffleClip", "TransferCompleteClip", "OpenSlotClip", "TargetReachedClip", "CollectMoneyClip", "ClickClip" })
                SetField(audioManager, clip, new AudioClip { name = clip });
            Create("VibrationController", managers.transform).AddComponent<VibrationController>();

            GameObject quality = Create("QualitySettings", managers.transform);
            quality.AddComponent<QualitySettingsIos>();
            quality.AddComponent<QualitySettingsAndroid>();
            QualitySettingsGeneral general = quality.AddComponent<QualitySettingsGeneral>();
            general.directionalLight = Create("Directional Light").AddComponent<Light>();
            general.VeryLowUniversalRenderPipelineAsset = RenderPipelineAsset("VeryLow");
            general.LowUniversalRenderPipelineAsses = RenderPipelineAsset("Low");
            general.MediumUniversalRenderPipelineAsset = RenderPipelineAsset("Medium");
            general.HighUniversalRenderPipelineAsset = RenderPipelineAsset("High");
            general.QualityManagerAvailable = true;

            GameObject canvas = Create("SettingsCanvas");
            canvas.AddComponent<Canvas>();
            ThemeManager themes = Create("ThemeManager", managers.transform).AddComponent<ThemeManager>();
            SetField(themes, "TopShadowUIImage", Create("TopShadow", canvas.transform).AddComponent<Image>());
            SetField(themes, "FloorPlane", Create("Floor").AddComponent<MeshRenderer>());
            themes.ThemeList = new System.Collections.Generic.List<Theme>();
            // The themes the level tables carry (DefaultLevelTables: 1 and 2).
            for (int index = 1; index <= 2; index++)
                themes.ThemeList.Add(new Theme { ThemeIndex = index, TopShadowSprite = new Sprite { name = "TopShadow" + index }, FloorMaterial = new Material { name = "Floor" + index } });

            SettingsPanelController hub = canvas.AddComponent<SettingsPanelController>();
            hub.SettingsPanel = Create("SettingsPanel", canvas.transform);
            hub.SettingsPanel.SetActive(false);
            ToggleButton sound = Create("SoundToggle", hub.SettingsPanel.transform).AddComponent<ToggleButton>();
            sound.Button = sound.gameObject.AddComponent<Button>();
            sound.OnState = Create("On", sound.transform);
            Create("Label", sound.OnState.transform).AddComponent<Text>().text = "Sound on";
            sound.OffState = Create("Off", sound.transform);
            Create("Label", sound.OffState.transform).AddComponent<Text>().text = "Sound off";
            hub.CameraSettings = Object.FindObjectOfType<CameraSettings>(true);
            hub.CameraSettingsPanel = hub.CameraSettings.gameObject;
            hub.ControlSettingsPanel = Object.FindObjectOfType<ControlSettings>(true).gameObject;
            hub.QualitySettingsPanel = Create("QualitySettingsPanel", canvas.transform);
            hub.QualitySettingsPanel.SetActive(false);
            QualitySettingsPanel qualityPanel = hub.QualitySettingsPanel.AddComponent<QualitySettingsPanel>();
            qualityPanel.AntiAlising = DebugSlider("AntiAlising", hub.QualitySettingsPanel.transform, 0f, 8f, true, qualityPanel.OnAntiAlisingChange);
            qualityPanel.RenderScale = DebugSlider("RenderScale", hub.QualitySettingsPanel.transform, 0.1f, 2f, false, qualityPanel.OnRenderScaleChange);
            // From -1, the engine's own frame rate (Application.targetFrameRate's default), which the panel opens on until one is chosen.
            qualityPanel.FPS = DebugSlider("FPS", hub.QualitySettingsPanel.transform, -1f, 120f, true, qualityPanel.OnFPSChange);
            HudButton("ResetButton", hub.QualitySettingsPanel.transform, qualityPanel.OnResetButtonClicked);
            HudButton("CloseButton", hub.QualitySettingsPanel.transform, hub.OnQualitySettingsPanelClosed);
            hub.EnergySettingsPanel = Object.FindObjectOfType<EnergySettingsPanel>(true).gameObject;
            HudButton("CloseButton", hub.CameraSettingsPanel.transform, hub.OnCameraSettingsPanelClosed);
            HudButton("CameraResetButton", hub.CameraSettingsPanel.transform, hub.OnCameraSettingsResetButtonClicked);
            HudButton("CloseButton", hub.ControlSettingsPanel.transform, hub.OnControllSettingsPanelClosed);
            HudButton("CloseButton", hub.EnergySettingsPanel.transform, hub.OnEnergySettingsClosed);
            HudButton("CameraButton", hub.SettingsPanel.transform, hub.OnCameraSettingsButtonClicked);
            HudButton("ControlButton", hub.SettingsPanel.transform, hub.OnControlSettingsButtonClicked);
            HudButton("QualityButton", hub.SettingsPanel.transform, hub.OnQualitySettingsButtonClicked);
            HudButton("EnergyButton", hub.SettingsPanel.transform, hub.OnEnergySettingsButtonClicked);
            HudButton("ResetGameButton", hub.SettingsPanel.transform, hub.OnResetGameButtonClicked);
            HudButton("RestoreButton", hub.SettingsPanel.transform, hub.OnRestoreButtonClicked);
            HudButton("CloseButton", hub.SettingsPanel.transform, hub.OnSettingsButtonClosed);
            BuildSettingsPopUp(canvas.transform);
        }

        // The settings popup the HUD's settings button opens: music, sound and vibration with their on
        // and off sprites, restart, restore purchases, the version (tapped five times it shows the
        // Firebase id, its copy button and the debug console button that opens the hub), the privacy
        // page and close.
        private static SettingsPanel BuildSettingsPopUp(Transform canvas)
        {
            GameObject popUp = Create("SettingsPopUp", canvas);
            popUp.SetActive(false);
            SettingsPanel panel = popUp.AddComponent<SettingsPanel>();
            Transform inner = Create("Panel", popUp.transform).transform;
            SetField(panel, "SettingsPanelPanel", inner);
            SetField(panel, "RestartController", Object.FindObjectOfType<RestartController>(true));
            var buttons = new (string Name, UnityEngine.Events.UnityAction OnClick)[] { ("Music", panel.OnClickMusicButton), ("Sound", panel.OnClickSoundButton), ("Vibration", panel.OnClickVibrationButton), ("Restart", panel.OnClickRestartButton), ("Restore", panel.OnClickRestoreButton) };
            foreach (var (name, onClick) in buttons)
            {
                GameObject button = Create(name + "Button", inner);
                button.AddComponent<Image>();
                button.AddComponent<Button>().onClick.AddListener(onClick);
                SetField(panel, name + "Button", button.GetComponent<Button>());
                SetField(panel, name + "EnableSprite", new Sprite { name = name + "On" });
                SetField(panel, name + "DisableSprite", new Sprite { name = name + "Off" });
            }
            GameObject version = HudButton("VersionButton", inner, panel.OnClickVersionFirebaseButton);
            SetField(panel, "VersionNumberText", version.GetComponentInChildren<TMPro.TextMeshProUGUI>(true));
            GameObject firebaseId = Create("FirebaseIDContainer", inner);
            firebaseId.SetActive(false);
            SetField(panel, "FirebaseIDContainer", firebaseId.transform);
            SetField(panel, "FirebaseIDText", Create("FirebaseID", firebaseId.transform).AddComponent<TMPro.TextMeshProUGUI>());
            HudButton("CopyButton", firebaseId.transform, panel.OnClickFirebaseIDCopyButton);
            HudButton("DebugConsoleButton", firebaseId.transform, panel.OnClickOpenDebugConsole);
            string privacyUrl = gdprSettings.privacyLinks[0];
            HudButton("PrivacyButton", inner, () => panel.OpenUrl(privacyUrl));
            HudButton("CloseButton", inner, panel.OnClickCloseButton);
            return panel;
        }

        private static UniversalRenderPipelineAsset RenderPipelineAsset(string name)
        {
            UniversalRenderPipelineAsset asset = ScriptableObject.CreateInstance<UniversalRenderPipelineAsset>();
            asset.name = name;
            return asset;
        }

        /// <summary>The remote config's quality values by device tier (very low, low, normal, high), as
        /// the splash scene's RemoteConfigController holds them.</summary>
        private static RemoteConfig QualityRemoteConfig()
        {
            return new RemoteConfig
            {
                ToggleShadowForAll = 100, ToggleShadowForVeryLowEnd = 0, ToggleShadowForLowEnd = 0, ToggleShadowForNormalLevel = 100, ToggleShadowForHighEnd = 100,
                QualityIndexForVeryLowEnd = 0, QualityIndexForLowEnd = 1, QualityIndexForNormalLevel = 2, QualityIndexForHighEnd = 3,
                RenderScaleForVeryLowEnd = 0.5f, RenderScaleForLowEnd = 0.7f, RenderScaleForNormalLevel = 0.85f, RenderScaleForHighEnd = 1f,
                AndroidRamValues = "2048,4096,8192",
            };
        }
    }
}
