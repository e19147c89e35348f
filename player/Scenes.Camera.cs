// The game scene's camera rig (the free camera that touches pan and zoom, the target camera that
// the presets move), the camera and control debug panels, and the UI's event system.
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildCamera(GameObject mainCamera)
        {
            // FreeCamera trails CameraParent (panned by a drag) with the offset and zoom; the camera's
            // parent, CameraRig, is what CameraManager moves between the free and the target camera.
            GameObject parent = Create("CameraParent");
            CameraParentController parentController = parent.AddComponent<CameraParentController>();
            GameObject free = Create("FreeCamera");
            CameraFollow follow = free.AddComponent<CameraFollow>();
            follow.Target = parent.transform;
            follow.PositionOffset = mainCamera.transform.position;
            follow.Speed = 5f;
            free.transform.position = follow.PositionOffset;
            mainCamera.transform.SetParent(Create("CameraRig", free.transform).transform, true);
            SetField(parentController, "_cameraFollow", follow);
            // No code of the repo gives the table's bounds and zoom limits yet: the scene sets them.
            parentController.SetMoveBoundry(-10f, 10f, -10f, 10f);
            follow.SetCameraZoomMaxValue(10f);

            GameObject target = Create("TargetCamera");
            target.SetActive(false);
            FollowCamera preset = ScriptableObject.CreateInstance<FollowCamera>();
            preset.PositionOffset = follow.PositionOffset;

            CameraManager manager = Create("CameraManager").AddComponent<CameraManager>();
            manager.FreeCamera = free;
            manager.TargetCamera = target;
            manager.CameraType = CameraManager.CameraTypes.FREE_CAMERA;
            manager.CameraTarget = Create("CameraTarget").transform;
            manager.CameraStates = new[]
            {
                new CameraStateInfo { cameraState = preset, gameState = CameraState.Running },
                new CameraStateInfo { cameraState = preset, gameState = CameraState.Complete },
            };

            GameObject canvas = Create("DebugCanvas");
            canvas.AddComponent<Canvas>();
            manager.CameraSettings = BuildCameraSettings(canvas.transform, follow, preset);
            BuildControlSettings(canvas.transform);
            if (Object.FindObjectOfType<EventSystem>() == null) Create("EventSystem").AddComponent<EventSystem>();
        }

        private static CameraSettings BuildCameraSettings(Transform canvas, CameraFollow follow, BaseCameraState defaultState)
        {
            GameObject panel = Create("CameraSettingsPanel", canvas);
            panel.SetActive(false);
            CameraSettings settings = panel.AddComponent<CameraSettings>();
            settings.CameraFollow = follow;
            settings.DefaultCameraState = defaultState;
            settings.CameraPosX = DebugSlider("PosX", panel.transform, -30f, 30f, false, settings.OnCameraPosXUpdate);
            settings.CameraPosY = DebugSlider("PosY", panel.transform, 0f, 60f, false, settings.OnCameraPosYUpdate);
            settings.CameraPosZ = DebugSlider("PosZ", panel.transform, -30f, 30f, false, settings.OnCameraPosZUpdate);
            settings.CameraRotX = DebugSlider("RotX", panel.transform, 0f, 360f, false, settings.OnCameraRotXUpdate);
            settings.CameraRotY = DebugSlider("RotY", panel.transform, 0f, 360f, false, settings.OnCameraRotYUpdate);
            settings.CameraRotZ = DebugSlider("RotZ", panel.transform, 0f, 360f, false, settings.OnCameraRotZUpdate);
            return settings;
        }

        private static void BuildControlSettings(Transform canvas)
        {
            GameObject panel = Create("ControlSettingsPanel", canvas);
            panel.SetActive(false);
            ControlSettings settings = panel.AddComponent<ControlSettings>();
            settings.DefaultCoinMovementType = DebugSlider("CoinMovementType", panel.transform, 0f, 2f, true, settings.OnDefaultCoinMovementTypeChanged);
            settings.CoinTransitionDuration = DebugSlider("CoinTransitionDuration", panel.transform, 0f, 3f, false, settings.OnCoinTransitionDurationChanged);
            settings.CoinTransitionHeight = DebugSlider("CoinTransitionHeight", panel.transform, 0f, 10f, false, settings.OnCoinTransitionHeightChanged);
            settings.SpawnDecoratorType = DebugSlider("SpawnDecoratorType", panel.transform, 0f, 1f, true, settings.OnDefaultSpawnDecoratorTypeChanged);
            settings.CoinTransitionSpeedType = DebugSlider("CoinTransitionSpeedType", panel.transform, 0f, 1f, true, settings.OnDefaultCoinTransitionSpeedTypeChanged);
            settings.CoinTransitionDelayForSlowCoin = DebugSlider("CoinTransitionDelay", panel.transform, 0f, 5f, true, settings.OnDefaultCoinTransitionSlowSpeedMultiplierChanged);
            GameObject reset = Create("ResetButton", panel.transform);
            reset.AddComponent<Button>().onClick.AddListener(settings.OnResetButtonClicked);
            Create("Label", reset.transform).AddComponent<Text>().text = "Reset";
        }

        /// <summary>A slider row 500 pixels wide: its label, the slider and the value it shows.</summary>
        private static SliderBinder DebugSlider(string name, Transform panel, float min, float max, bool wholeNumbers, UnityEngine.Events.UnityAction<float> onChange)
        {
            GameObject row = new GameObject(name, typeof(RectTransform));
            row.transform.SetParent(panel, false);
            ((RectTransform)row.transform).sizeDelta = new Vector2(500f, 60f);
            Slider slider = row.AddComponent<Slider>();
            slider.minValue = min;
            slider.maxValue = max;
            slider.wholeNumbers = wholeNumbers;
            if (onChange != null) slider.onValueChanged.AddListener(onChange);
            Create("Label", row.transform).AddComponent<Text>().text = name;
            SliderBinder binder = row.AddComponent<SliderBinder>();
            binder.Slider = slider;
            binder.ValueText = Create("Value", row.transform).AddComponent<Text>();
            return binder;
        }
    }
}
