using DG.Tweening;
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
    }

    #region Tween
    private void Start()
    {
        SetMoneyAmount((float)SaveDataManager.Instance.User.UserMoneyAmount);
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
        value = (float)SaveDataManager.Instance.User.UserMoneyAmount + value;
        SetMoneyAmount(value);
    }

    public void SetMoneyAmount(float value)
    {
        SaveDataManager.Instance.User.UserMoneyAmount = (int)value;
        SetMoneyAmountToResourceUI(SaveDataManager.Instance.User.UserMoneyAmount);

    }
    void SetMoneyAmountToResourceUI(float money)
    {
        lastCountedMoneyAmount = money;
        float totalAmount = money;

        var cal = (totalAmount.ToString("C"));

        float convertedAmount;
        float.TryParse(cal.ConvertToInt().ToString(), out convertedAmount);


        ShowConvertedAmount(convertedAmount);

    }

    void ShowConvertedAmount(float calculatedValue)
    {
        if (calculatedValue % 1 != 0)
        {
            HandleFractionalAmount();
        }
    }

    void HandleFractionalAmount()
    {
    }
}
