/*
 * Shows the current values of five numbered interstitial conditions plus a shown-interstitial
 * counter. Each public setter writes its text and switches it to completeColor when the supplied
 * flags say the condition is met. Whether this panel is active also matters elsewhere:
 * LevelEndRewardPanel passes that state to AdsManager.IsInterstitialConditionsHold, and enabling
 * the panel calls that same method with true, ignoring the result.
 */
using UnityEngine;
using TMPro;
public class InterstitialConditionsPanel : MonoBehaviour
{
    private static InterstitialConditionsPanel instance;
    public static InterstitialConditionsPanel Instance
    {
        get
        {
            return instance;
        }
    }

    public TMP_Text showedInterstitialCountText;
    [SerializeField] Color completeColor;

    [Header("First Condition")]
    public TMP_Text currentTargetText;
    public TMP_Text mergeText;
    public TMP_Text mergeCountText;

    [Header("Second Condition")]
    public TMP_Text passedtimeAfterLastAdShowText1;

    [Header("Third Condition")]
    public TMP_Text passedtimeAfterLastAdShowText2;

    [Header("Fourth Condition")]
    public TMP_Text readyToMergeSlotText;

    [Header("Fifth Condition")]
    public TMP_Text maxIdleTimerText;
    private void Awake()
    {
        // Each Awake overwrites the slot, so Instance returns the most recently woken panel.
        instance = this;
    }
    private void Start()
    { 
        
    }
    private void OnEnable()
    {
        AdsManager.Instance.IsInterstitialConditionsHold(true);
    }
    public void OnClickCloseButton()
    {
        gameObject.SetActive(false);
    }
    public void SetShowedInterstitialCountText(int value)
    {
        // The target is fixed at 1: 0 gives "0 / 1", 2 gives "2 / 1", and any value from 1 up
        // turns the text completeColor.
        showedInterstitialCountText.text = value.ToString() + " / " + 1.ToString();
        if (value >= 1)
            showedInterstitialCountText.color = completeColor;
    }

    public void SetFirstConditionValues(string currentTarget, string mergeCount, bool isFirstConditionCompleted, bool isSecondConditionCompleted)
    {
        currentTargetText.text = currentTarget;
        mergeCountText.text = mergeCount;

        // These setters only ever set completeColor and never reset it, so a row once marked
        // complete keeps that color on later calls with false flags; this first row needs both
        // flags true.
        if (isFirstConditionCompleted && isSecondConditionCompleted)
        {
            currentTargetText.color = completeColor;
            mergeText.color = completeColor;
            mergeCountText.color = completeColor;
        }
    }

    public void SetSecondConditionValues(string passedtimeAfterLastAdShow, bool isFirstConditionCompleted)
    {
        passedtimeAfterLastAdShowText1.text = passedtimeAfterLastAdShow;

        if (isFirstConditionCompleted)
        {
            passedtimeAfterLastAdShowText1.color = completeColor;
        }
    }

    public void SetThirdConditionValues(string passedtimeAfterLastAdShow, bool isFirstConditionCompleted)
    {
        passedtimeAfterLastAdShowText2.text = passedtimeAfterLastAdShow;

        if (isFirstConditionCompleted)
        {
            passedtimeAfterLastAdShowText2.color = completeColor;
        }
    }

    public void SetFourthConditionValues(string readyToMergeSlotCount, bool isFirstConditionCompleted)
    {
        readyToMergeSlotText.text = readyToMergeSlotCount;

        if (isFirstConditionCompleted)
        {
            readyToMergeSlotText.color = completeColor;
        }
    }

    public void SetFifthConditionValues(string gameIdleTimer, bool isFirstConditionCompleted)
    {
        maxIdleTimerText.text = gameIdleTimer;

        if (isFirstConditionCompleted)
        {
            maxIdleTimerText.color = completeColor;
        }
    }
}
