/*
 * Shows a panel of the current level's tuning values: level, theme, start money, deal prices, slot
 * multiplier, merge rewards, coin-deletion rules, deal bounds and energy settings. The static
 * Instance getter creates the panel on demand from a Resources prefab, placing it under the object
 * tagged "Canvases". Each time the panel is enabled, FetchValues reads the values from
 * the level's values (LevelValuesVirtual) and the energy setup and passes each one to a
 * public setter that formats it into its text field. Closing only deactivates the panel, so the
 * next activation refreshes every value.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;

public class LevelInfoPanel : MonoBehaviour
{
    private static LevelInfoPanel instance;
    public static LevelInfoPanel Instance
    {
        get
        {
            // A new panel is made when none exists or when the stored one has no parent, for
            // example after being placed at the scene root; such a rootless instance is replaced,
            // not reparented.
            if (instance == null || instance.transform.parent == null)
            {
                // FindGameObjectWithTag returns null when no object has the tag, so reading
                // .transform would then throw; an object tagged "Canvases" must exist before
                // Instance is first read.
                Transform mainCanvasForUI = GameObject.FindGameObjectWithTag("Canvases").transform;

                // The path is relative to a Resources folder; the prefab must carry a
                // LevelInfoPanel component, or instance stays null and the next read builds
                // another copy.
                GameObject prefab = (GameObject)Resources.Load("Prefabs/LevelInfoPanel");
                // With worldPositionStays set to false, the prefab's local transform is kept
                // relative to the canvas instead of being adjusted to keep its world position.
                GameObject go = Instantiate(prefab, mainCanvasForUI, false);
                instance = go.GetComponent<LevelInfoPanel>();
            }

            return instance;
        }
    }

    [SerializeField]
    private TMP_Text LevelText;
    [SerializeField]
    private TMP_Text LevelThemeValueText;

    [Header("Economy")]
    [SerializeField]
    private TMP_Text StartMoneyAmountText;
    [SerializeField]
    private TMP_Text FirstDealPriceText;
    [SerializeField]
    private TMP_Text CurrentDealPriceText;
    [SerializeField]
    private TMP_Text SlotMultiplierText;
    [SerializeField]
    private TMP_Text MergeRewardMoneyText;

    [Header("Balance")]
    [SerializeField]
    private TMP_Text StartDeleteCoinAfterLevelXText;
    [SerializeField]
    private TMP_Text DeleteCoinEveryXLevelText;
    [SerializeField]
    private TMP_Text NewCoinOpenReward;
    [SerializeField]
    private TMP_Text AfterMergeRewardAmountText;
    [SerializeField]
    private TMP_Text AfterMergeRewardMultiplierText;

    [Header("Deal")]
    [SerializeField]
    private TMP_Text MinHighBoundForDealSystemText;
    [SerializeField]
    private TMP_Text MaxHighBoundForDealSystemText;
    [SerializeField]
    private TMP_Text MinLowBoundForDealSystemText;
    [SerializeField]
    private TMP_Text MaxLowBoundForDealSystemText;

    [Header("Energy")]
    [SerializeField]
    private TMP_Text EnergyTypeText;
    [SerializeField]
    private TMP_Text EnergyInitialMaxAmountText;
    [SerializeField]
    private TMP_Text EnergyRefillTimerText;
    [SerializeField]
    private TMP_Text EnergyRefillRVText;
    [SerializeField]
    private TMP_Text EnergyRefillPeriodText;
    [SerializeField]
    private TMP_Text EnergyDecreaseAtDeals;
    [SerializeField]
    private TMP_Text EnergyGiftAtFirstTime;


    private void Awake()
    {
        // Needs a Canvas on the same object; Camera.main is the first enabled camera tagged
        // MainCamera, found once here and not updated if the camera changes later.
        GetComponent<Canvas>().worldCamera = Camera.main;
    }

    private void Start()
    {
        // Centres the panel and resets its scale after creation, because the prefab may be placed
        // under a canvas with a different scale.
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }

    private void OnEnable()
    {
        // OnEnable also runs during Instantiate when the prefab is active, so every controller
        // singleton read by FetchValues must be ready before Instance is first read.
        FetchValues();
    }

    private void FetchValues()
    {
        LevelValuesVirtual level = GlobalVariables.CurrentLevelData;
        EnergySetup energy = GlobalVariables.FirebaseRemoteConfigData.EnergySetup;
        SetLevelText(LevelManager.Instance._levelIndex + 1);
        // The stored value is shown one higher, so 0 displays as 1.
        SetLevelThemeValueText(level.GetLevelThemeValue() + 1);
        SetStartMoneyAmountText(level.GetStartMoneyAmount());
        SetFirstDealPriceText(level.GetFirstDealPrice());
        SetCurrentDealPriceText(level.GetCurrentDealPrice());
        SetSlotMultiplierText(level.GetSlotPriceMultiplier());
        SetMergeRewardMoneyText(level.GetMergeRewardMoney());
        SetStartDeleteCoinAfterLevelXText(level.GetStartDeleteCoinAfterLevelX());
        SetDeleteCoinEveryXLevelText(level.GetDeleteCoinEveryXLevel());
        SetNewCoinOpenReward(level.GetNewCoinOpenRewardAmount());
        SetAfterMergeRewardAmountText(level.GetMultiMergeRewardAmount());
        SetAfterMergeRewardMultiplierText(level.GetMultiMergeRewardMultiplier());
        SetMinHighBoundForDealSystem(level.GetMinHighBoundForDealSystem());
        SetMaxHighBoundForDealSystem(level.GetMaxHighBoundForDealSystem());
        SetMinLowBoundForDealSystem(level.GetMinLowBoundForDealSystem());
        SetMaxLowBoundForDealSystem(level.GetMaxLowBoundForDealSystem());
        SetEnergyTypeText(energy.EnergyType);
        SetEnergyInitialMaxAmountText(energy.EnergyInitialMaxAmount);
        SetEnergyRefillTimerText(energy.EnergyRefillTimer);
        SetEnergyRefillRVText(energy.EnergyRefillRV);
        SetEnergyRefillPeriodText(energy.EnergyRefillPeriod);
        SetEnergyDecreaseAtDeals(energy.EnergyDecreaseAtDeals);
        SetEnergyGiftAtFirstTime(energy.EnergyGiftAtFirstTime);
    }

    public void OnClickCloseButton()
    {
        // Only deactivates the panel; the instance is kept and filled again by OnEnable when it is
        // next shown.
        gameObject.SetActive(false);
    }

    public void SetLevelText(int value)
    {
        LevelText.text = value.ToString();
    }

    public void SetLevelThemeValueText(int value)
    {
        LevelThemeValueText.text = value.ToString();
    }

    public void SetStartMoneyAmountText(float value)
    {
        // Mathf.RoundToInt rounds to the nearest integer, and a value ending in .5 goes to the
        // even neighbour: 2.5 shows as 2 and 3.5 as 4.
        StartMoneyAmountText.text = Mathf.RoundToInt(value).ToString();
    }

    public void SetFirstDealPriceText(float value)
    {
        // float.ToString follows the current culture, so the decimal separator can differ by
        // device; 12.5 may appear as "12,5". The slot and after-merge multipliers are formatted
        // the same way.
        FirstDealPriceText.text = value.ToString();
    }

    public void SetCurrentDealPriceText(float value)
    {
        // Shows progress as truncated current price over target, so a current price of 149.8 with
        // a target of 300 displays "149/300"; the target is the level's current target coin,
        // not from the argument.
        CurrentDealPriceText.text = (int)value + "/" + GlobalVariables.CurrentLevelData.GetTargetList()[GlobalVariables.CurrentLevelData.GetCurrentTargetIndex()].TargetCoinIndex;
    }

    public void SetSlotMultiplierText(float value)
    {
        SlotMultiplierText.text = value.ToString();
    }

    public void SetMergeRewardMoneyText(float value)
    {
        // Truncates instead of rounding, unlike start money: 7.9 shows as 7 here, where start
        // money would show 8.
        MergeRewardMoneyText.text = ((int)value).ToString();
    }

    public void SetStartDeleteCoinAfterLevelXText(int value)
    {
        StartDeleteCoinAfterLevelXText.text = value.ToString();
    }

    public void SetDeleteCoinEveryXLevelText(int value)
    {
        DeleteCoinEveryXLevelText.text = value.ToString();
    }

    public void SetNewCoinOpenReward(int value)
    {
        NewCoinOpenReward.text = value.ToString();
    }

    public void SetAfterMergeRewardAmountText(int value)
    {
        AfterMergeRewardAmountText.text = value.ToString();
    }

    public void SetAfterMergeRewardMultiplierText(float value)
    {
        AfterMergeRewardMultiplierText.text = value.ToString();
    }

    public void SetMinHighBoundForDealSystem(int value)
    {
        MinHighBoundForDealSystemText.text = value.ToString();
    }

    public void SetMaxHighBoundForDealSystem(int value)
    {
        MaxHighBoundForDealSystemText.text = value.ToString();
    }

    public void SetMinLowBoundForDealSystem(int value)
    {
        MinLowBoundForDealSystemText.text = value.ToString();
    }

    public void SetMaxLowBoundForDealSystem(int value)
    {
        MaxLowBoundForDealSystemText.text = value.ToString();
    }

    public void SetEnergyTypeText(int value)
    {
        // Only the value 1 picks the first label; every other value, including 0 or 2, shows the
        // second.
        EnergyTypeText.text = value == 1 ? "Watch mining energy" : "Tick tock energy";
    }

    public void SetEnergyInitialMaxAmountText(int value)
    {
        EnergyInitialMaxAmountText.text = value.ToString();
    }

    public void SetEnergyRefillTimerText(int value)
    {
        EnergyRefillTimerText.text = value.ToString();
    }

    public void SetEnergyRefillRVText(int value)
    {
        EnergyRefillRVText.text = value.ToString();
    }

    public void SetEnergyRefillPeriodText(int value)
    {
        EnergyRefillPeriodText.text = value.ToString();
    }

    public void SetEnergyDecreaseAtDeals(int value)
    {
        EnergyDecreaseAtDeals.text = value.ToString();
    }

    public void SetEnergyGiftAtFirstTime(int value)
    {
        EnergyGiftAtFirstTime.text = value.ToString();
    }
}
