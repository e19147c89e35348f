/*
 * Central gameplay HUD controller that other panels reach through a static Instance set in Awake.
 * It keeps the money display in step with OnChangeMoneyText and gates the coin-priced deal button.
 * It routes the shop, settings, level info and race buttons to their panels, and stages the
 * out-of-energy sequence. Race and energy flows switch GamePlayUICanvasGroup interactability off,
 * and EnergyRanOutPanel's OnDisable and RacePanel's close switch it back on.
 */
using UnityEngine;
using UnityEngine.Events;
using TMPro;
using DG.Tweening;

public class GamePlayUIController : MonoBehaviour
{
    #region Variables

    private static GamePlayUIController instance;
    public static GamePlayUIController Instance => instance;

    public UnityAction<float> OnChangeDealPriceAndText;
    public UnityAction<float> OnChangeMoneyText;
    public UnityAction<float> OnChangeSkipItsCouponText;

    [SerializeField] CanvasGroup GamePlayUICanvasGroup;
    [SerializeField, Space(10f)] ResourcePanelUI ResourcePanelUI;
    public RestartController RestartController;
    public LevelInfoPanel LevelInfoPanel;
    public InterstitialConditionsPanel InterstitialConditionsPanel;
    public SettingsPanel SettingsPanel;
    public ShopPanel ShopPanel;
    public EnergyRanOutPanel EnergyRanOutPanel;
    public RacePanel RacePanel;
    public BeforeInterstitialShowPanel BeforeInterstitialShowPanel;
    public LevelEndRewardPanel LevelEndRewardPanel;
    public SkipItRewardPanel SkipItRewardPanel;
    public NoMoreMovesPanel NoMoreMovesPanel;
    public CheckPointPanelRectMenu CheckPointPanel;
    [Space(10f)] public DealButton DealButton;
    public MergeButton MergeButton;
    public ShuffleButton ShuffleButton;
    public GameObject NoAdsButton;
    public GameObject RaceButton;
    public GameObject CheckPointRewardMultiplierButton;

    /// <summary>
    /// Handle of the pending 0.55 s delayed call that opens EnergyRanOutPanel.
    /// </summary>
    Tween waitForOpenEnergyRanOutPanel;

    /// <summary>
    /// True from the start of ActivateEnergyRanOutPanel until its delayed callback runs.
    /// </summary>
    bool isEnergyRanOutPopUpOpening;

    #endregion

    #region Unity Region

    private void Awake()
    {
        // The last Awake to run wins; Instance is null for callers that run before this.
        instance = this;
    }

    private void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so re-enabling never adds SetMoneyText twice;
        // Start then shows the current balance once.
        OnChangeMoneyText += SetMoneyText;
    }

    private void OnDisable()
    {
        OnChangeMoneyText -= SetMoneyText;
    }

    void Start()
    {
        SetMoneyText(MoneyManager.Instance.GetMoneyAmount());
        if (GlobalVariables.FirebaseRemoteConfigData.IsBannerActive) AdsManager.Instance.ShowAds(AdsManager.AdsTypes.BANNER, "Banner");
        DealButton.EnergyPopUpOpened += ActivateEnergyRanOutPanel;
        GameEventManager.Instance.Subscribe(EventTypes.NOMOREMOVESPANELOPENED, OpenNoMoreMovesPanel);
    }

    #endregion

    #region Events Operations

    public void ChangeInteractableGamePlayCanvasGroup(bool value)
    {
        // Applies to the whole gameplay canvas group: passing false blocks all its buttons until
        // something passes true again, such as EnergyRanOutPanel on disable.
        GamePlayUICanvasGroup.interactable = value;
    }

    public void CloseAllPanels()
    {
        LevelInfoPanel.gameObject.SetActive(false);
        SettingsPanel.gameObject.SetActive(false);
        BeforeInterstitialShowPanel.gameObject.SetActive(false);
        LevelEndRewardPanel.gameObject.SetActive(false);
        LevelInfoPanel.gameObject.SetActive(false);
        SkipItRewardPanel.gameObject.SetActive(false);
        EnergyRanOutPanel.gameObject.SetActive(false);
        NoMoreMovesPanel.gameObject.SetActive(false);
        InterstitialConditionsPanel.gameObject.SetActive(false);
        CheckPointPanel.gameObject.SetActive(false);
    }

    void SetMoneyText(float moneyText)
    {
        ResourcePanelUI.SetMoneyText(moneyText);
    }

    void SetSkipItsCouponText(float skipItsCouponText)
    {
        ResourcePanelUI.SetSkipItsCouponText(skipItsCouponText);
    }

    #endregion

    #region Button Operations

    public void OnClickDealButton()
    {
        // The float price is truncated to int for both the check and the spend, so a price of 25.7
        // checks and charges 25.
        if (MoneyManager.Instance.GetMoneyAmount() >= (int)DealButton.GetCurrentPrice())
        {
            float dealValue = DealButton.GetCurrentPrice();

            MoneyManager.Instance.ChangeMoneyAmount(-(int)dealValue);

        }
    }



    public void OnClickMergeButton()
    {
        SlotController.Instance.MergeAllMergeableSlots();
    }

    public void OnClickMoneyButton(float value)
    {
        // A positive value opens the coin shop; zero or below grants the free 100 coins directly.
        if (value > 0)
        {
            UIPopUpController.Instance.ShowCoinShopPopUp();
        }
        else
        {
            MoneyManager.Instance.ChangeMoneyAmount(100f);
        }
    }

    public void OnClickLevelInfoButton()
    {
        LevelInfoPanel.gameObject.SetActive(true);

        EventManager.Instance.SendCustomEvent("LevelInfo", new System.Collections.Generic.Dictionary<string, object>());
    }

    public void OnClickInterstitialsInfoButton()
    {
        InterstitialConditionsPanel.gameObject.SetActive(true);
    }

    public void OnClickSettingsButton()
    {
        SettingsPanel.gameObject.SetActive(true);

        EventManager.Instance.SendCustomEvent("Settings", new System.Collections.Generic.Dictionary<string, object>());
    }

    public void OnClickShopButton()
    {
        UIPopUpController.Instance.ShowCoinShopPopUp();
    }

    public void OnClickRaceButton()
    {
        // The race counts as over when it is inactive or expired;
        // only that path also blocks gameplay input.
        RacePanel.gameObject.SetActive(true);

        if (!RaceManager.Instance.IsRaceActive || RaceManager.Instance.IsTimeExpired)
        {
            ChangeInteractableGamePlayCanvasGroup(false);
            OpenRaceEndedPanel();
            return;
        }

        // An active race that is neither Joined nor Completed leaves RacePanel open with no
        // sub-panel chosen.
        if (RaceManager.Instance.CurrentRaceState == RaceState.Joined)
        {
            OpenRaceStartPanel();
        }
        else if (RaceManager.Instance.CurrentRaceState == RaceState.Completed)
        {
            OpenRaceEndedPanel();
        }
    }

    public void OfferShopPanel()
    {
        // Nested callbacks: BeforeInterstitialShow runs first with refill-popup tags, then the
        // reward video. Only after the video does the shop offer open, and only if a rewarded
        // ad can be shown; otherwise a no-ads popup appears.
        if (!AdsManager.Instance.IsNoAdsBought())
        {
        UIPopUpController.Instance.BeforeInterstitialShow(() =>
            {
                UIPopUpController.Instance.ShowRewardVideo((() =>
                {
                    if (AdsManager.Instance.IsAdsReady(AdsManager.AdsTypes.REWARD))
                    {
                        ShopPanel.Open();
                    }
                    else
                    {
                        UIPopUpController.Instance.ShowNoRewardAdsPopUp();
                    }
                }));
            },
            "RefillPopUp", "RefillPopUp");
        }
    }

    public void OnClickRestartButton()
    {
        RestartController.OnClickConfirmButton();
    }

    public void OnClickCoinOfferButton()
    {
        UIPopUpController.Instance.ShowCoinShopPopUp();
    }

    public void OnClickSpawnLastOpenedCoinButton()
    {
        UIPopUpController.Instance.ShowCoinShopPopUp();
    }

    public void OnClickCheatEnergyButton()
    {
        EnergyController.Instance.ChangeCurrentEnergyAmount(1, false);
    }

    public void OnClickConsumeEnergyButton()
    {
        EnergyController.Instance.ChangeCurrentEnergyAmount(Mathf.Max(0, EnergyController.Instance.GetMaxEnergyAmount() - EnergyController.Instance.GetCurrentEnergyAmount()), false);
    }

    public void OnClickCheatSkipItCouponButton()
    {
        SkipItController.Instance.ChangeSkipItCouponCount(1);
    }

    public void OnClickConsumeSkipItCouponButton()
    {
        SkipItController.Instance.ChangeSkipItCouponCount(-1);
    }

    #endregion

    #region Panel Operations

    void ActivateEnergyRanOutPanel()
    {
        // The flag blocks re-entry during the 0.55 s delay, so repeated triggers queue only one
        // delayed open.
        if (isEnergyRanOutPopUpOpening)
        {
            return;
        }

        isEnergyRanOutPopUpOpening = true;

        // The energy panel is turned off first and NoMoreMovesPanel shows at once. The energy
        // popup follows 0.55 s later, and the flag is cleared there.
        EnergyRanOutPanel.gameObject.SetActive(false);

        NoMoreMovesPanel.gameObject.SetActive(true);
        waitForOpenEnergyRanOutPanel = DOVirtual.DelayedCall(0.55f, () =>
        {
            EnergyRanOutPanel.gameObject.SetActive(true);

            isEnergyRanOutPopUpOpening = false;
        });
    }

    // No move is left: the panel opens with its rent and shuffle choices, which its Awake hid.
    void OpenNoMoreMovesPanel(object parameters)
    {
        NoMoreMovesPanel.gameObject.SetActive(true);
        NoMoreMovesPanel.RentASlotButton.gameObject.SetActive(true);
        NoMoreMovesPanel.ShuffleButtonOnPanel.gameObject.SetActive(true);
        GameEventManager.Instance.Raise(null, EventTypes.SHUFFLE_SHOWED_UP);
    }

    public void OpenCheckPointPanel(int coinNumber)
    {
        CheckPointPanel.gameObject.SetActive(true);
        CheckPointPanel.SetCoinValues(coinNumber - 1, coinNumber, coinNumber + 1, coinNumber + 2);
        CheckPointRewardMultiplierButton.SetActive(true);
    }

    public void ActivationBeforeInterstitialShowPanel(bool value, float waitTimer)
    {
        BeforeInterstitialShowPanel.gameObject.SetActive(value);

        // The wait time is forwarded to the ad controller whether the panel was shown or hidden.
        BeforeInterstitialShowPanel.AdvertisementController.DirectlyAdActionController(waitTimer);
    }

    #endregion

    #region Set Operations

    public void SetDealPriceText()
    {
        // While the deal costs nothing the label reads Free; otherwise it shows the deal price.
        var isPassedFreePeriod = DealButton.GetCurrentPrice() > 0;

        DealButton.GetComponentInChildren<TextMeshProUGUI>().SetText(!isPassedFreePeriod ? "Free" : $"{DealButton.GetCurrentPrice()}");

    }

    public void ChangeDealButtonInteractable(bool value)
    {
        DealButton.ChangeInteractable(value);
    }

    public void ChangeShuffleButtonActivation(bool value)
    {
        ShuffleButton.gameObject.SetActive(value);
    }

    public void ChangeInteractableMergeButton(object parameters)
    {
        // Unboxes an untyped event payload; anything other than a boxed bool throws
        // InvalidCastException.
        var value = (bool)parameters;

        ChangeInteractableMergeButton(value);
    }

    public void ChangeInteractableMergeButton(bool value)
    {
        MergeButton.ChangeInteractable(value);
    }

    public bool CurrentRewardedAvailable() => MergeButton.GetComponent<CanvasGroup>().interactable;

    public float GetDealButtonPrice()
    {
        var freeDeal = DealButton.GetCurrentPrice() > 0 ? 0 : 1;
        // Reports 0 while the deal is free, otherwise the button's money
        // value.
        float dealValue = freeDeal <= 0 ? DealButton.GetCurrentPrice() : 0;

        return dealValue;
    }

    #endregion

    #region Race

    public void OpenRaceStartPanel()
    {
        // Hides the no-ads and race buttons while the race start panel is up.
        NoAdsButton.SetActive(false);
        RaceButton.SetActive(false);
        RacePanel.OpenRaceStartPanel();
    }

    public void OpenRaceEndedPanel()
    {
        // Closes the same panels as CloseAllPanels plus ShopPanel before showing the race results.
        BeforeInterstitialShowPanel.gameObject.SetActive(false);
      LevelEndRewardPanel.gameObject.SetActive(false);
       LevelInfoPanel.gameObject.SetActive(false);
       SkipItRewardPanel.gameObject.SetActive(false);
      EnergyRanOutPanel.gameObject.SetActive(false);
        SettingsPanel.gameObject.SetActive(false);
        NoMoreMovesPanel.gameObject.SetActive(false);
        InterstitialConditionsPanel.gameObject.SetActive(false);
       CheckPointPanel.gameObject.SetActive(false);
        ShopPanel.gameObject.SetActive(false);

        RacePanel.OpenRaceEndedPanel();
    }

    #endregion
}
