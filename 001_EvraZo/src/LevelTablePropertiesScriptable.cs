using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Per-table tuning asset created from the Unity asset menu, holding table flags, slot count,
/// targets, starting slot values, prices and rewards, coin deletion pacing, deal bounds, hidden
/// coin deal limits and level end rewards. Range attributes only shape the inspector sliders, so
/// values set by code or by editing the asset file directly are not clamped.
/// </summary>
[CreateAssetMenu(fileName = "TableSpecificProperties", menuName = "EvraZo/Create Table Specific Properties")]
public class LevelTablePropertiesScriptable : ScriptableObject
{
	[Space(20f)]
	[Range(0f, 1000f)]
	public int TableIndex;

	public bool SingleTable;

	public bool AdaptiveDiscount;

	public bool FrozenOffer;

	public bool HasMultipleTarget;

	public bool HasHiddenCoinActive;

	public bool SlowCoins;

	public int SlotCount;

	[Space(10f)]
	public List<Target> TargetList;

	[Space(10f)]
	public List<SlotScriptable> SlotInitialValues;

	[Space(20f)]
	[Range(1f, 2f)]
	public int LevelThemeValue;

	[Range(1f, 2000f)]
	public float StartMoneyAmount;

	[Range(1f, 100f)]
	public float FirstDealPrice;

	[Range(1f, 5f)]
	public float SlotPriceMultiplier;

	[Range(1f, 100f)]
	public float MergeRewardMoney;

	[Range(0f, 15f)]
	public int SlotPriceDiscountLimit;

	[Header("Eger slot alabilecek paramiz varsa indirim yapmasin boolu")]
	public bool SlotPriceDiscountOffIfHasAmountMoneyToBuy;

	[Header("Balance")]
	[Range(5f, 100f)]
	public int StartDeleteCoinAfterLevelX;

	[Range(1f, 100f)]
	public int DeleteCoinEveryXLevel;

	[Space(10f)]
	[Range(1f, 100f)]
	public int NewCoinOpenRewardAmount;

	[Range(1f, 100f)]
	public int MultiMergeRewardAmount;

	[Range(1f, 100f)]
	public float MultiMergeRewardMultiplier;

	[Space(10f)]
	[Range(0f, 10f)]
	public int LastOpenedCoinDealMaxCount;

	[Range(0f, 10f)]
	public int SecondToLastOpenedCoinDealMaxCount;

	[Range(0f, 10f)]
	public int ThirdOpenedCoinDealMaxCount;

	[Header("Deal")]
	[Range(0f, 100f)]
	public int MinHighBoundForDealSystem;

	[Range(0f, 100f)]
	public int MaxHighBoundForDealSystem;

	[Space(10f)]
	[Range(0f, 100f)]
	public int MinLowBoundForDealSystem;

	[Range(0f, 100f)]
	public int MaxLowBoundForDealSystem;

	[Header("Hidden Coin Deal")]
	[Range(0f, 14f)]
	public int CanDealHiddenCoinAfterSlotX;

	[Range(0f, 15f)]
	public int MaxHiddenCoinGroupCountWithDeal;

	[Range(0f, 100f)]
	public float PercentageOfHiddenCoinDeal;

	[Range(0f, 9f)]
	public int MaxHiddenCoinCountWithDeal;

	[Header("Level End Reward Settings")]
	[Range(0f, 500f)]
	public float LevelEndMinReward;

	[Range(0f, 5000f)]
	public float LevelEndTargetReward;
}
