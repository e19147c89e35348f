/*
 * Out-of-energy popup that, while enabled, polls the energy countdown each frame and closes itself
 * once a unit of energy can be granted. Closing it by any route re-enables the gameplay canvas
 * group on GamePlayUIController. The close button then hands off to that controller's refill
 * offer.
 */
using System.Text;
using UnityEngine;
using DG.Tweening;
using TMPro;

public class EnergyRanOutPanel : MonoBehaviour
{
    #region Variables

    [SerializeField] private Transform energyPopUpBackground;
    [SerializeField] private TextMeshProUGUI refillTimeText;
    [SerializeField] private Transform GetXEnergyButton;
    [SerializeField] private TextMeshProUGUI getXEnergyButtonText;
    [Space(10f)]
    public Transform IAPEnergySpawnPoint;
    public TextMeshProUGUI IAPEnergyBuyButtonText;

    Tween popUpOpenTween;
    StringBuilder sb = new StringBuilder();
    [HideInInspector] public RewardButtonType rewardType;

    #endregion

    #region Unity Region

    void Awake()
    {
    }

    void Start()
    {
    }

    void OnEnable()
    {
        SetRefillTextValue(EnergyController.Instance.GetRemainingTimeValueForEnergyPopUp() + "s");
        SetGetxEnergyButtonText(GlobalVariables.FirebaseRemoteConfigData.EnergySetup.EnergyRefillRV.ToString());
    }

    private void OnDisable()
    {
        // Restores input to the gameplay UI on every disable, whether it comes from the close
        // button or from the refill path in Update. It relies on GamePlayUIController.Instance
        // already being set.
        GamePlayUIController.Instance.ChangeInteractableGamePlayCanvasGroup(true);
    }

    void Update()
    {
        // With energy at 1 or more (an ad refill) the panel hides. When the countdown reaches zero,
        // one energy is added and the panel hides; either fires OnDisable.
        if (EnergyController.Instance.GetCurrentEnergyAmount() < 1)
        {
            var remainingTime = EnergyController.Instance.GetRemainingTimeToGiveEnergy();

            if (remainingTime <= 0)
            {
                EnergyController.Instance.ChangeCurrentEnergyAmount(1, true);
                gameObject.SetActive(false);
            }

            SetRefillTextValue(EnergyController.Instance.GetRemainingTimeValueForEnergyPopUp() + "s");
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    #endregion

    #region Button Operations
    public void SetAdType(RewardButtonType rewardType)
    {
        this.rewardType = rewardType;
    }

    public void OnClickCloseButton()
    {
        gameObject.SetActive(false);
        GamePlayUIController.Instance.OfferShopPanel();
    }

    public void OnClickIAPPurchaseEnergyButton()
    {
        UIPopUpController.Instance.ShowIAPShopPopUp();
    }



    #endregion

    #region Value Set Operations

    public void SetRefillTextValue(string value)
    {
        refillTimeText.SetText(value);
    }

    public void SetGetxEnergyButtonText(string value)
    {
        getXEnergyButtonText.SetText(value);
    }

    #endregion
}
