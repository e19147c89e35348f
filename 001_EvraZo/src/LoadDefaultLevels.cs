/*
 * Turns the serialized list of level assets into a RemoteTables of default tables, one
 * TableRemoteData per asset. Each table is numbered by its list position so that LoadRemoteLevels
 * can match remote overrides to it by TableIndex. Every call builds new table objects from the
 * assets.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LoadDefaultLevels : MonoBehaviour
{
    public RemoteTables Load()
    {
        List<TableRemoteData> list = new List<TableRemoteData>();
        // A null AllLevels or a null element throws NullReferenceException; an empty list yields a
        // RemoteTables with no tables.
        for (int index = 0; index < this.AllLevels.Count; index++)
        {
            TableRemoteData tableRemoteData = this.GetTableData(this.AllLevels[index]);
            // The list position is the join key. With three assets the tables get 0, 1 and 2, and
            // a remote entry with TableIndex 1 overrides the second asset's table. Reordering
            // AllLevels therefore changes which table a remote entry hits.
            tableRemoteData.TableIndex = index;
            list.Add(tableRemoteData);
        }
        RemoteTables remoteTables = new RemoteTables
        {
            TableDatas = list.ToList<TableRemoteData>()
        };
        return remoteTables;
    }

    private TableRemoteData GetTableData(LevelTablePropertiesScriptable levelData)
    {
        // Copies the asset's flags, slot count, target and initial slot lists and balance numbers
        // into the transport shape one field at a time, without changing any value; TableIndex is
        // left to the caller. A field added to both the asset and BalanceData must also be added
        // here, or the default keeps its type default.
        return new TableRemoteData
        {
            SingleTable = levelData.SingleTable,
            HasMultipleTarget = levelData.HasMultipleTarget,
            HasHiddenCoinActive = levelData.HasHiddenCoinActive,
            AdaptiveDiscount = levelData.AdaptiveDiscount,
            FrozenOffer = levelData.FrozenOffer,
            SlowCoins = levelData.SlowCoins,
            SlotCount = levelData.SlotCount,
            LevelTablePropertiesRemote = new LevelTablePropertiesRemote
            {
                TargetList = levelData.TargetList,
                SlotInitialValues = levelData.SlotInitialValues
            },
            BalanceData = new BalanceData
            {
                LevelThemeValue = levelData.LevelThemeValue,
                StartMoneyAmount = levelData.StartMoneyAmount,
                FirstDealPrice = levelData.FirstDealPrice,
                SlotPriceMultiplier = levelData.SlotPriceMultiplier,
                MergeRewardMoney = levelData.MergeRewardMoney,
                SlotPriceDiscountLimit = levelData.SlotPriceDiscountLimit,
                SlotPriceDiscountOffIfHasAmountMoneyToBuy = levelData.SlotPriceDiscountOffIfHasAmountMoneyToBuy,
                StartDeleteCoinAfterLevelX = levelData.StartDeleteCoinAfterLevelX,
                DeleteCoinEveryXLevel = levelData.DeleteCoinEveryXLevel,
                NewCoinOpenRewardAmount = levelData.NewCoinOpenRewardAmount,
                MultiMergeRewardAmount = levelData.MultiMergeRewardAmount,
                MultiMergeRewardMultiplier = levelData.MultiMergeRewardMultiplier,
                LastOpenedCoinDealMaxCount = levelData.LastOpenedCoinDealMaxCount,
                SecondToLastOpenedCoinDealMaxCount = levelData.SecondToLastOpenedCoinDealMaxCount,
                ThirdOpenedCoinDealMaxCount = levelData.ThirdOpenedCoinDealMaxCount,
                MinHighBoundForDealSystem = levelData.MinHighBoundForDealSystem,
                MaxHighBoundForDealSystem = levelData.MaxHighBoundForDealSystem,
                MinLowBoundForDealSystem = levelData.MinLowBoundForDealSystem,
                MaxLowBoundForDealSystem = levelData.MaxLowBoundForDealSystem,
                CanDealHiddenCoinAfterSlotX = levelData.CanDealHiddenCoinAfterSlotX,
                MaxHiddenCoinGroupCountWithDeal = levelData.MaxHiddenCoinGroupCountWithDeal,
                PercentageOfHiddenCoinDeal = levelData.PercentageOfHiddenCoinDeal,
                MaxHiddenCoinCountWithDeal = levelData.MaxHiddenCoinCountWithDeal,
                LevelEndMinReward = levelData.LevelEndMinReward,
                LevelEndTargetReward = levelData.LevelEndTargetReward
            }
        };
    }

    /// <summary>
    /// Order matters, because each asset's position in this list becomes its TableIndex.
    /// </summary>
    [SerializeField]
    public List<LevelTablePropertiesScriptable> AllLevels;
}
