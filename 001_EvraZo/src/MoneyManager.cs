/*
 * Keeps the player's money in the shared GameData, saving it and updating the UI on every change.
 * Awake loads GameData, or creates a new one if loading returns null; Start then pushes the saved
 * amount to the UI. All changes go through SetMoneyAmount, which truncates to int, saves GameData
 * and raises UPDATE_MONEY_TEXT through GameEventManager.
 */
using DG.Tweening;
using EvraZo.SaveLoadManager;
using UnityEngine;
using UnityEngine.Events;
public class MoneyManager : MonoBehaviour
{
    private static MoneyManager instance;
    public static MoneyManager Instance => instance;
    private Tween moneyIncreasingTween;
    private float lastCountedMoneyAmount = 0;
    [HideInInspector]
    public UnityEvent CheckAndFetchLockedSlotOpenableIndicators = new UnityEvent();

    private void Awake()
    {
        instance = this;
        GlobalVariables.GameData = new DataManagerFacade().Load<GameData>() ?? new GameData();
    }

    #region Tween
    private void Start()
    {
        SetMoneyAmount(GlobalVariables.GameData.UserMoneyAmount);
    }
    private void OnDisable()
    {
    }

    private void Update()
    {



    }

    #endregion Tween

    public void ChangeMoneyAmount(float value)
    {
        // The change is added to the stored amount, so a negative value subtracts.
        value = GlobalVariables.GameData.UserMoneyAmount + value;
        SetMoneyAmount(value);
    }

    public int GetMoneyAmount()
    {
        return GlobalVariables.GameData.UserMoneyAmount;
    }

    public void SetMoneyAmount(float value)
    {
        // The cast drops the fraction toward zero: 12.9 becomes 12 and -1.5 becomes -1.
        GlobalVariables.GameData.UserMoneyAmount = (int)value;
        new DataManagerFacade().Save(GlobalVariables.GameData);
        SetMoneyAmountToResourceUI(GlobalVariables.GameData.UserMoneyAmount);

    }
    void SetMoneyAmountToResourceUI(float money)
    {
        lastCountedMoneyAmount = money;
        float totalAmount = money;

        // The amount is formatted as currency text, passed through ConvertToInt, then parsed back
        // to float. If parsing fails, convertedAmount is 0.
        var cal = (totalAmount.ToString("C"));

        float convertedAmount;
        float.TryParse(cal.ConvertToInt().ToString(), out convertedAmount);


        ShowConvertedAmount(convertedAmount);

    }

    void ShowConvertedAmount(float calculatedValue)
    {
        // A non-whole value also calls HandleFractionalAmount; the event is raised in both cases.
        if (calculatedValue % 1 != 0)
        {
            HandleFractionalAmount();
        }
        GameEventManager.Instance.Raise(calculatedValue, EventTypes.UPDATE_MONEY_TEXT);
    }

    void HandleFractionalAmount()
    {
    }
}
