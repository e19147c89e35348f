// The game scene's flow and HUD pieces: the gameplay manager, the canvases of each game state (the
// target UI, the restart popup, the level-end reward and fail screens, the checkpoint panel) and
// the debug panels (interstitial conditions, level number input).
using EvraZo.GameStatesFactory;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildHud(GameObject managers)
        {
            managers.AddComponent<GamePlayManager>();

            GameObject hud = Create("HudCanvas");
            hud.AddComponent<Canvas>();
            GameObject mainMenu = Create("MainMenuCanvas", hud.transform);
            mainMenu.SetActive(false);
            GameObject gamePlay = Create("GamePlayCanvas", hud.transform);
            GameObject complete = Create("StageCompleteCanvas", hud.transform);
            complete.SetActive(false);
            GameObject fail = Create("StageFailCanvas", hud.transform);
            fail.SetActive(false);

            GameObject targets = Create("TargetController", gamePlay.transform);
            targets.SetActive(false);
            TargetController targetController = targets.AddComponent<TargetController>();
            TargetUIControllerBase targetOld = TargetUI("TargetUIOld", targets.transform);
            TargetUIControllerBase targetNew = TargetUI("TargetUINew", targets.transform);
            SetField(targetController, "targetUIControllerOld", targetOld);
            SetField(targetController, "targetUIControllerNew", targetNew);
            SetField(targetController, "attachedTargetUIController", targetNew);
            targets.SetActive(true);

            GameObject restart = Create("RestartPanel", gamePlay.transform);
            restart.SetActive(false);
            RestartController restartController = restart.AddComponent<RestartController>();
            restartController.RestartPopUp = Create("RestartPopUp", restart.transform).transform;
            restartController.RestartPopUp.localScale = Vector3.zero;
            Create("ConfirmButton", restartController.RestartPopUp).AddComponent<Button>().onClick.AddListener(restartController.OnClickConfirmButton);
            Create("CancelButton", restartController.RestartPopUp).AddComponent<Button>().onClick.AddListener(restartController.OnClickCancelButton);
            Create("RestartButton", gamePlay.transform).AddComponent<Button>().onClick.AddListener(() => restart.SetActive(true));

            GameObject checkPoint = Create("CheckPointPanel", gamePlay.transform);
            checkPoint.SetActive(false);
            CheckPointPanelRectMenu checkPointMenu = checkPoint.AddComponent<CheckPointPanelRectMenu>();
            SetField(checkPointMenu, "content", CreateRect("Content", checkPoint.transform));
            foreach (string coin in new[] { "Previous", "Current", "Next", "TwoNext" })
            {
                RectTransform container = CreateRect("Coin" + coin, checkPoint.transform);
                SetField(checkPointMenu, "coin" + coin + "TextValue", Create("Value", container.transform).AddComponent<TextMeshProUGUI>());
                if (coin != "TwoNext") SetField(checkPointMenu, "coin" + coin + "ImageContainer", container);
            }

            GameObject reward = Create("LevelEndRewardPanel", complete.transform);
            LevelEndRewardPanel rewardPanel = reward.AddComponent<LevelEndRewardPanel>();
            SetField(rewardPanel, "CoinRewardValueText", Create("CoinRewardValue", reward.transform).AddComponent<TextMeshProUGUI>());
            SetField(rewardPanel, "noThanksVirtualMoneySpawnPoint", Create("NoThanksMoneyPoint", Create("NoThanks", reward.transform).transform).transform);
            Create("ContinueButton", reward.transform).AddComponent<Button>().onClick.AddListener(rewardPanel.OnClickContinueButton);
            StageCompleteController completeController = complete.AddComponent<StageCompleteController>();
            Create("NextButton", complete.transform).AddComponent<Button>().onClick.AddListener(completeController.OnLevelCompleteNextButtonClicked);
            StageFailController failController = fail.AddComponent<StageFailController>();
            Create("RetryButton", fail.transform).AddComponent<Button>().onClick.AddListener(failController.OnLevelFailRetryButtonClicked);

            GameObject info = Create("InfoPanelController", hud.transform);
            InfoPanelController infoPanel = info.AddComponent<InfoPanelController>();
            GameObject adsCanNotPlayed = Create("AdsCanNotPlayedPanel", info.transform);
            adsCanNotPlayed.SetActive(false);
            SetField(infoPanel, "adsCanNotPlayedPanel", adsCanNotPlayed);

            UIManager ui = hud.AddComponent<UIManager>();
            ui.MainMenuCanvas = mainMenu;
            ui.GamePlayCanvas = gamePlay;
            ui.StageCompleteCanvas = complete;
            ui.StageFailCanvas = fail;
            ui.TargetUIImage = CreateRect("TargetUIImage", gamePlay.transform).gameObject;

            BuildHudDebug(hud.transform);
        }

        private static RectTransform CreateRect(string name, Transform parent)
        {
            GameObject g = new GameObject(name, typeof(RectTransform));
            g.transform.SetParent(parent, false);
            return (RectTransform)g.transform;
        }

        private static TargetUIControllerBase TargetUI(string name, Transform parent)
        {
            GameObject g = Create(name, parent);
            TargetUIControllerBase ui = g.AddComponent<TargetUIControllerBase>();
            SetField(ui, "currentTargetValueText", Create("TargetValue", g.transform).AddComponent<TextMeshProUGUI>());
            return ui;
        }

        // The debug panels: the interstitial conditions and the level number input.
        private static void BuildHudDebug(Transform hud)
        {
            GameObject conditions = Create("InterstitialConditionsPanel", hud);
            conditions.SetActive(false);
            InterstitialConditionsPanel panel = conditions.AddComponent<InterstitialConditionsPanel>();
            foreach (var field in typeof(InterstitialConditionsPanel).GetFields())
                if (field.FieldType == typeof(TMP_Text)) field.SetValue(panel, Create(field.Name, conditions.transform).AddComponent<TextMeshProUGUI>());
            Create("CloseButton", conditions.transform).AddComponent<Button>().onClick.AddListener(panel.OnClickCloseButton);
            Create("InterstitialsInfoButton", hud).AddComponent<Button>().onClick.AddListener(() => conditions.SetActive(true));

            Create("LevelNumberInput", hud).AddComponent<InputFieldLevelNumber>();
        }
    }
}
