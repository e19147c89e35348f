using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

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
        if (StableAdTimer.isAfterFirstInterstitialTime())
        {
            LionAnalytics.LevelFailed(MyCrashController.instance.myCrashPanel.BillboardController.CurrentPoint, MyCrashController.instance.myCrashPanel.BillboardController.GetGoal(), 999);
        }
    } 
    public void OnClickContinueButton()
    {
        if (isOnContinueButtonClicked) return;
        isOnContinueButtonClicked = true;

        if (StableAdTimer.isAfterFirstInterstitialTime())
            LionAnalytics.StartMissionButtonClick(MyCrashController.instance.myCrashPanel.BillboardController.CurrentPoint);

        AdsManager.Instance.mediationManager.Reset_FullScreenActions();
        AdsManager.Instance.mediationManager.Set_FullScreenAction(MediationManager.IntersititalPlacements.NoThanksLevelEnd, () => { AdsManager.Instance.mediationManager.Reset_FullScreenActions(); VirtualMoneyController.Instance.SpawnMoneys(noThanksVirtualMoneySpawnPoint.position, MyCrashController.instance.coinRewardAmount); LevelEndStartNextLevel.Instance.endGame(); });

        AdsManager.Instance.mediationManager.Show_IntersitialAd(MediationManager.IntersititalPlacements.NoThanksLevelEnd);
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
        coinRewardAmount = Mathf.Floor(value);

        SetCoinRewardValueText(((int)coinRewardAmount).ToString());
    }
}
