/// <summary>
/// Holds the numeric balance settings for a level in one serializable object, which lets Unity
/// store and edit them. The settings cover the starting money, deal and slot prices, merge rewards,
/// coin deletion spacing, deal bounds, hidden-coin deal limits and level-end rewards. The class
/// only holds values, with no defaults beyond zero and false.
/// </summary>
[System.Serializable]
public class BalanceData
{
    public int LevelThemeValue;

    public float StartMoneyAmount;

    public float FirstDealPrice;

    public float SlotPriceMultiplier;

    public float MergeRewardMoney;

    public int SlotPriceDiscountLimit;

    public bool SlotPriceDiscountOffIfHasAmountMoneyToBuy;

    public int StartDeleteCoinAfterLevelX;

    public int DeleteCoinEveryXLevel;

    public int NewCoinOpenRewardAmount;

    public int MultiMergeRewardAmount;

    public float MultiMergeRewardMultiplier;

    public int LastOpenedCoinDealMaxCount;

    public int SecondToLastOpenedCoinDealMaxCount;

    public int ThirdOpenedCoinDealMaxCount;

    /// <summary>
    /// The deal system's high and low bounds are each given as a min/max pair.
    /// </summary>
    public int MinHighBoundForDealSystem;

    public int MaxHighBoundForDealSystem;

    public int MinLowBoundForDealSystem;

    public int MaxLowBoundForDealSystem;

    public int CanDealHiddenCoinAfterSlotX;

    public int MaxHiddenCoinGroupCountWithDeal;

    public float PercentageOfHiddenCoinDeal;

    public int MaxHiddenCoinCountWithDeal;

    public float LevelEndMinReward;

    public float LevelEndTargetReward;
}
