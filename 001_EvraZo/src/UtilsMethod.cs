using DG.Tweening;
using UnityEngine;

public static class UtilsMethod
{
    public enum MoneyEfectType : byte
    {
        Mergeable,
        Combo
    }

    public static class ExtendedSeq
    {
        public static float CalculateMoneyForCoin(int coinIndex)
        {
            return Mathf.Pow(10, coinIndex);
        }
    }

    public static Tween CreateWaitForTweenBaseOnTimeScale(float duration)
    {
        return DOVirtual.DelayedCall(duration, () => { });
    }

    public static float LastGivenMoney;

    public static void GiveMoney(float amount)
    {
        LastGivenMoney = amount * GlobalVariables.EarningMoneyMultiplierValue;
        MoneyManager.Instance.ChangeMoneyAmount(LastGivenMoney);
    }

    public static RewardedAdCoinConditionTypes RewardedAdsForCoinOfferSwitch = RewardedAdCoinConditionTypes.None;

    public static bool IsRewardedAdsForCoinOfferRemoteSwitch(RewardedAdCoinConditionTypes conditionType)
    {
        return RewardedAdsForCoinOfferSwitch == conditionType;
    }
}
