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
            BuildNoMoreMoves(gamePlay.transform);
            mainMenu.AddComponent<Canvas>();
            mainMenu.AddComponent<MainMenuUIController>();
            GamePlayUIController controller = gamePlay.AddComponent<GamePlayUIController>();
            SetField(controller, "GamePlayUICanvasGroup", gamePlay.AddComponent<CanvasGroup>());
            controller.RestartController = restartController;
            controller.LevelEndRewardPanel = rewardPanel;
            controller.CheckPointPanel = checkPointMenu;
            Create("CloseButton", checkPoint.transform).AddComponent<Button>().onClick.AddListener(() => checkPoint.SetActive(false));
        }

        // The HUD's buttons and panels, once the other parts of the scene are built: money, shop,
        // settings, level info, race, the no-ads shortcut, the energy ran-out pop-up and the side
        // buttons that slide between their large and small forms.
        private static void BuildGamePlayUI()
        {
            GamePlayUIController controller = GamePlayUIController.Instance;
            Transform gamePlay = controller.transform;
            SetField(controller, "ResourcePanelUI", Object.FindObjectOfType<ResourcePanelUI>(true));
            controller.InterstitialConditionsPanel = Object.FindObjectOfType<InterstitialConditionsPanel>(true);
            controller.NoMoreMovesPanel = Object.FindObjectOfType<NoMoreMovesPanel>(true);
            controller.ShopPanel = Object.FindObjectOfType<ShopPanel>(true);
            controller.RacePanel = Object.FindObjectOfType<RacePanel>(true);
            controller.SkipItRewardPanel = Object.FindObjectOfType<SkipItRewardPanel>(true);
            controller.ShuffleButton = GameObject.Find("RentShuffleCanvas/ShuffleButton").GetComponent<ShuffleButton>();
            controller.DealButton = Object.FindObjectOfType<DealButton>(true);
            controller.MergeButton = Object.FindObjectOfType<MergeButton>(true);
            controller.CheckPointRewardMultiplierButton = Object.FindObjectOfType<CheckPointRewardMultiplierRewardedButton>(true).gameObject;
            Create("UIPopUpController", gamePlay).AddComponent<UIPopUpController>();
            GameObject beforeInterstitial = Create("BeforeInterstitialShowPanel", gamePlay.parent);
            beforeInterstitial.SetActive(false);
            controller.BeforeInterstitialShowPanel = beforeInterstitial.AddComponent<BeforeInterstitialShowPanel>();
            Create("Label", beforeInterstitial.transform).AddComponent<TextMeshProUGUI>().text = "BeforeInterstitial";

            Create("MoneyButton", gamePlay).AddComponent<Button>().onClick.AddListener(() => controller.OnClickMoneyButton(1f));
            GameObject shop = HudButton("ShopButton", gamePlay, controller.OnClickShopButton);
            SetField(controller.ShopPanel, "ShopPanelOpenButton", shop.transform);
            controller.NoAdsButton = HudButton("HudNoAdsButton", gamePlay, controller.OnClickShopButton);
            HudButton("LevelInfoButton", gamePlay, controller.OnClickLevelInfoButton);
            controller.RaceButton = Object.FindObjectOfType<RaceManager>(true).SmallOrder.gameObject;
            controller.RaceButton.GetComponent<Button>().onClick.AddListener(controller.OnClickRaceButton);
            Create("Label", controller.RaceButton.transform).AddComponent<TextMeshProUGUI>().text = "Race";

            controller.SettingsPanel = Object.FindObjectOfType<SettingsPanel>(true);
            HudButton("SettingsButton", gamePlay, controller.OnClickSettingsButton);

            GameObject infoPrefabs = Create("LevelInfoPanelPrefab");
            infoPrefabs.SetActive(false);
            GameObject info = Create("LevelInfoPanel", infoPrefabs.transform);
            info.SetActive(false);
            info.AddComponent<Canvas>();
            LevelInfoPanel infoPanel = info.AddComponent<LevelInfoPanel>();
            foreach (var field in typeof(LevelInfoPanel).GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic))
                if (field.FieldType == typeof(TMP_Text)) field.SetValue(infoPanel, Create(field.Name, info.transform).AddComponent<TextMeshProUGUI>());
            Create("CloseButton", info.transform).AddComponent<Button>().onClick.AddListener(infoPanel.OnClickCloseButton);
            Resources.Register("Prefabs/LevelInfoPanel", info);
            controller.LevelInfoPanel = LevelInfoPanel.Instance;

            controller.EnergyRanOutPanel = BuildEnergyRanOut(gamePlay);
            BuildSideButtons(shop.transform, controller.RaceButton.transform);
        }

        // The no-more-moves pop-up (hidden until no move is left): restart, rent a slot, shuffle and
        // the coin given back.
        private static void BuildNoMoreMoves(Transform gamePlay)
        {
            GameObject panel = Create("NoMoreMovesPanel", gamePlay);
            panel.SetActive(false);
            NoMoreMovesPanel noMoreMoves = panel.AddComponent<NoMoreMovesPanel>();
            Transform popUp = Create("NoMoreMovesPopUp", panel.transform).transform;
            SetField(noMoreMoves, "noMoreMovesPanel", popUp);
            GameObject coin = Create("ReturnToCoin", popUp);
            SetField(noMoreMoves, "returnToCoinImage", coin.AddComponent<Image>());
            SetField(noMoreMoves, "returnToCoinNumberText", Create("ReturnToCoinNumber", coin.transform).AddComponent<TextMeshProUGUI>());
            Create("RestartButton", popUp).AddComponent<Button>().onClick.AddListener(noMoreMoves.OnClickRestart);
            Create("CloseButton", popUp).AddComponent<Button>().onClick.AddListener(noMoreMoves.OnClickCloseButton);

            GameObject rent = Create("RentASlotButton", popUp);
            noMoreMoves.RentASlotButton = rent.AddComponent<RentASlotButton>();
            SetField(noMoreMoves.RentASlotButton, "placementName", "RentASlot");
            SetField(noMoreMoves.RentASlotButton, "rentRewardButton", rent.AddComponent<Button>());
            SetField(noMoreMoves.RentASlotButton, "rentRewardButtonImage", rent.AddComponent<Image>());
            foreach (string sprite in new[] { "rewardedAdSprite", "skipItsCouponSprite", "freeAdSprite" })
                SetField(noMoreMoves.RentASlotButton, sprite, new Sprite { name = sprite });
            GameObject shuffle = Create("ShuffleButtonOnPanel", popUp);
            noMoreMoves.ShuffleButtonOnPanel = shuffle.AddComponent<ShuffleButtonOnPanel>();
            SetField(noMoreMoves.ShuffleButtonOnPanel, "placementName", "Shuffle");
            shuffle.AddComponent<Button>().onClick.AddListener(noMoreMoves.ShuffleButtonOnPanel.OnRewardedButtonClicked);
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

            GameObject levelNumber = Create("LevelNumberInput", hud);
            levelNumber.AddComponent<TMP_InputField>().onEndEdit.AddListener(levelNumber.AddComponent<InputFieldLevelNumber>().OnValueChanged);
        }

        private static GameObject HudButton(string name, Transform parent, UnityEngine.Events.UnityAction onClick)
        {
            GameObject button = Create(name, parent);
            Create("Label", button.transform).AddComponent<TextMeshProUGUI>().text = name.Replace("Button", "");
            button.AddComponent<Button>().onClick.AddListener(onClick);
            return button;
        }

        // The energy ran-out pop-up (hidden): the refill countdown, the refill-by-ad button, the energy pack and the close button.
        private static EnergyRanOutPanel BuildEnergyRanOut(Transform gamePlay)
        {
            GameObject g = Create("EnergyRanOutPanel", gamePlay);
            g.SetActive(false);
            EnergyRanOutPanel panel = g.AddComponent<EnergyRanOutPanel>();
            Transform background = Create("EnergyPopUpBackground", g.transform).transform;
            SetField(panel, "energyPopUpBackground", background);
            SetField(panel, "refillTimeText", Create("RefillTime", background).AddComponent<TextMeshProUGUI>());
            GameObject getX = Create("GetXEnergyButton", background);
            SetField(panel, "GetXEnergyButton", getX.transform);
            SetField(panel, "getXEnergyButtonText", Create("Label", getX.transform).AddComponent<TextMeshProUGUI>());
            EnergyRanOutRewardEnergyButton energyButton = getX.AddComponent<EnergyRanOutRewardEnergyButton>();
            SetField(energyButton, "placementName", "EnergyRefill");
            SetField(energyButton, "rewardedButton", getX.AddComponent<Image>());
            SetField(energyButton, "rewardedRewardSprite", new Sprite { name = "EnergyRefillWithRewardedAd" });
            SetField(energyButton, "freeRewardSprite", new Sprite { name = "EnergyRefillFree" });
            SetField(energyButton, "skipItRewardSprite", new Sprite { name = "EnergyRefillWithSkipIts" });
            getX.AddComponent<Button>().onClick.AddListener(energyButton.OnRewardedButtonClicked);
            GameObject iap = HudButton("IAPEnergyBuyButton", background, panel.OnClickIAPPurchaseEnergyButton);
            panel.IAPEnergySpawnPoint = iap.transform;
            panel.IAPEnergyBuyButtonText = iap.GetComponentInChildren<TextMeshProUGUI>();
            HudButton("CloseButton", background, panel.OnClickCloseButton);
            return panel;
        }

        // The side buttons in their large (labelled) and small forms: shop, race, double money, free coins.
        private static void BuildSideButtons(Transform shop, Transform race)
        {
            HideOpenUiButtons side = Create("SideButtons").AddComponent<HideOpenUiButtons>();
            side.ShopLargeButton = shop;
            side.ShopSmallButton = SmallSideButton("ShopSmallButton", shop.parent, GamePlayUIController.Instance.OnClickShopButton);
            side.RaceLargeButton = race;
            side.RaceSmallButton = SmallSideButton("RaceSmallButton", race.parent, GamePlayUIController.Instance.OnClickRaceButton);
            side.X2LargeButton = HudButton("X2LargeButton", shop.parent, side.HideX2Button).transform;
            side.X2SmallButton = SmallSideButton("X2SmallButton", shop.parent, side.OpenX2Button);
            side.FreeCoinLargeButton = HudButton("FreeCoinLargeButton", shop.parent, side.HideFreeCoinButton).transform;
            side.FreeCoinSmallButton = SmallSideButton("FreeCoinSmallButton", shop.parent, side.OpenFreeCoinButton);
            foreach (string move in new[] { "ShopMoveAnimationX", "RaceMoveAnimationX", "X2MoveAnimationX", "FreeCoinMoveAnimationX" })
                SetField(side, move, 150f);
        }

        private static Transform SmallSideButton(string name, Transform parent, UnityEngine.Events.UnityAction onClick)
        {
            GameObject button = Create(name, parent);
            button.SetActive(false);
            button.AddComponent<Button>().onClick.AddListener(onClick);
            return button.transform;
        }
    }
}
