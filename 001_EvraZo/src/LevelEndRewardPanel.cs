/*
 * Runs the end-of-level reward popup. SetCoinRewardAmount stores and shows a whole-number reward.
 * The continue button pays it out as virtual money, closes the popup and starts GamePlayManager's
 * SetCreatedLevelValues coroutine, either at once or after an interstitial ad is dismissed.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;

public class LevelEndRewardPanel : MonoBehaviour
{
    private static LevelEndRewardPanel instance;

    public static LevelEndRewardPanel Instance
    {
        get
        {
            return instance;
        }
    }
    [SerializeField] private Transform parentCanvas;
    [SerializeField] private Transform noThanksVirtualMoneySpawnPoint;

    [SerializeField]
    [Space(10)]
    private Transform levelEndPanelBackground;
    private float coinRewardAmount;

    [SerializeField]
    [Space(10)]
    TMP_Text TitleText;
    [SerializeField] private TMP_Text CoinRewardValueText;

    Tween popUpOpenTween;

    bool isOnContinueButtonClicked;
    void Awake()
    {

        instance = this;
    }
    void Start()
    {
        
    }
    void OnEnable()
    {
        // Re-arms the single-click guard each time the popup is shown; the ChangeActivation(false)
        // in the end path is what lets the next show reset it.
        isOnContinueButtonClicked = false;
    } 
    public void OnClickContinueButton()
    {
        if (isOnContinueButtonClicked) return;
        isOnContinueButtonClicked = true;

        // Clearing first drops listeners left by earlier flows, and endLevel clears again so it
        // fires once. The coroutine is started on GamePlayManager because this object is
        // deactivated just before, and Unity does not run coroutines on an inactive object.
        AdsManager.Instance.OnInterstitialDismissed.RemoveAllListeners();
        UnityAction endLevel = () => { AdsManager.Instance.OnInterstitialDismissed.RemoveAllListeners(); MoneyVirtualController.Instance.SpawnMoneyVirtualAndSet(noThanksVirtualMoneySpawnPoint, (int)coinRewardAmount); ChangeActivation(false); GamePlayManager.Instance.StartCoroutine(GamePlayManager.Instance.SetCreatedLevelValues()); };

        bool panelActive = InterstitialConditionsPanel.Instance != null && InterstitialConditionsPanel.Instance.gameObject.activeInHierarchy;
        // If the conditions do not hold or no interstitial is ready, the level ends immediately;
        // otherwise endLevel waits for the dismissal event while the pre-interstitial panel is
        // shown.
        if (!AdsManager.Instance.IsInterstitialConditionsHold(panelActive) || !AdsManager.Instance.IsAdsReady(AdsManager.AdsTypes.INTERSTITIAL)) { endLevel(); return; }
        AdsManager.Instance.OnInterstitialDismissed.AddListener(endLevel);
        GamePlayUIController.Instance.ActivationBeforeInterstitialShowPanel(true, 1f);
    }

    public void ChangeActivation(bool value)
    {
        gameObject.SetActive(value);
    }

    void SetCoinRewardValueText(string value)
    {
        CoinRewardValueText.text = value;
    }

    public void SetCoinRewardAmount(float value)
    {
        // Example: 12.7 floors to 12 and shows "12"; the same floored value is paid out on
        // continue.
        coinRewardAmount = Mathf.Floor(value);

        SetCoinRewardValueText(((int)coinRewardAmount).ToString());
    }
}
