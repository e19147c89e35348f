/*
 * Builds a LevelValuesVirtual for a level from the remote-config table list in GlobalVariables.
 * GetLevelData picks a table with GetTableData and hands it to CreateLevelClass. CreateLevelClass
 * copies the table's flags, target list, slots with their starting coins, and balance values into
 * a fresh object through its setters. Nothing is cached, so every call reads the current remote
 * data and returns a new instance.
 */
using UnityEngine;

public class CheckRemoteLevelData
{
    public LevelValuesVirtual GetLevelData(int tableLevel)
    {
        return CreateLevelClass(GetTableData(tableLevel));
    }

    public TableRemoteData GetTableData(int tableLevel)
    {
        var tables = GlobalVariables.FirebaseRemoteConfigData.RemoteAllTables.TableDatas;
        // Prefers the table whose TableIndex equals the level. Otherwise it wraps by list
        // position, so with 10 tables a missing level 23 uses tables[3]. The list must hold at
        // least one table, since a count of zero makes the modulo throw, and the level must not be
        // negative for the fallback index to be valid.
        return tables.Find(table => table.TableIndex == tableLevel) ?? tables[tableLevel % tables.Count];
    }

    public LevelValuesVirtual CreateLevelClass(TableRemoteData data)
    {
        var level = new LevelValuesVirtual();
        var balance = data.BalanceData;
        level.SetCurrentTableIndex(data.TableIndex);
        level.SetSingleTable(data.SingleTable);
        level.SetHasMultipleTarget(data.HasMultipleTarget);
        level.SetHasHiddenCoinActive(data.HasHiddenCoinActive);
        level.SetAdaptiveDiscount(data.AdaptiveDiscount);
        level.SetFrozenOffer(data.FrozenOffer);
        level.SetSlowCoins(data.SlowCoins);
        level.SetSlotCount(data.SlotCount);
        level.SetTargetList(data.LevelTablePropertiesRemote.TargetList);
        for (int i = 0; i < data.LevelTablePropertiesRemote.SlotInitialValues.Count; i++)
        {
            var slot = data.LevelTablePropertiesRemote.SlotInitialValues[i];
            // Slot indices come from list position, so the i-th initial value becomes SlotIndex i.
            var slotVirtual = new SlotVirtual { SlotIndex = i };
            slotVirtual.SetSlotType(slot.slotType);
            slotVirtual.SetSlotOpenPrice(slot.SlotOpenPrice);
            // A slot starts with its current price equal to its open price.
            slotVirtual.SetSlotCurrentPrice(slot.SlotOpenPrice);
            foreach (var coins in slot.PlacedCoinsOnSlot)
            {
                // Each placed-coins entry is expanded count times, adding one coin index, usage
                // type and GUID per coin so the three per-slot lists stay parallel; an entry with
                // coinIndex 2 and count 3 adds 2, 2, 2.
                for (int c = 0; c < coins.count; c++)
                {
                    slotVirtual.AddPlacedCoinIndex(coins.coinIndex);
                    slotVirtual.AddCoinUsageTypes(coins.coinUsageType);
                    slotVirtual.AddGUID(coins.guiid);
                }
            }
            level.AddSlot(slotVirtual);
        }
        level.SetLevelThemeValue(balance.LevelThemeValue);
        level.SetStartMoneyAmount(balance.StartMoneyAmount);
        level.SetFirstDealPrice(balance.FirstDealPrice);
        // The current deal price likewise starts at the first deal price.
        level.SetCurrentDealPrice(balance.FirstDealPrice);
        level.SetSlotPriceMultiplier(balance.SlotPriceMultiplier);
        level.SetMergeRewardMoney(balance.MergeRewardMoney);
        level.SetSlotPriceDiscountLimit(balance.SlotPriceDiscountLimit);
        level.SetSlotPriceDiscountOffIfHasAmountMoneyToBuy(balance.SlotPriceDiscountOffIfHasAmountMoneyToBuy);
        level.SetStartDeleteCoinAfterLevelX(balance.StartDeleteCoinAfterLevelX);
        level.SetDeleteCoinEveryXLevel(balance.DeleteCoinEveryXLevel);
        level.SetNewCoinOpenRewardAmount(balance.NewCoinOpenRewardAmount);
        level.SetMultiMergeRewardAmount(balance.MultiMergeRewardAmount);
        level.SetMultiMergeRewardMultiplier(balance.MultiMergeRewardMultiplier);
        level.SetLastOpenedCoinDealMaxCount(balance.LastOpenedCoinDealMaxCount);
        level.SetSecondToLastOpenedCoinDealMaxCount(balance.SecondToLastOpenedCoinDealMaxCount);
        level.SetThirdOpenedCoinDealMaxCount(balance.ThirdOpenedCoinDealMaxCount);
        level.SetMinHighBoundForDealSystem(balance.MinHighBoundForDealSystem);
        level.SetMaxHighBoundForDealSystem(balance.MaxHighBoundForDealSystem);
        level.SetMinLowBoundForDealSystem(balance.MinLowBoundForDealSystem);
        level.SetMaxLowBoundForDealSystem(balance.MaxLowBoundForDealSystem);
        level.SetCanDealHiddenCoinAfterSlotX(balance.CanDealHiddenCoinAfterSlotX);
        level.SetMaxHiddenCoinGroupCountWithDeal(balance.MaxHiddenCoinGroupCountWithDeal);
        level.SetPercentageOfHiddenCoinDeal(balance.PercentageOfHiddenCoinDeal);
        level.SetMaxHiddenCoinCountWithDeal(balance.MaxHiddenCoinCountWithDeal);
        level.SetLevelEndMinReward(balance.LevelEndMinReward);
        level.SetLevelEndTargetReward(balance.LevelEndTargetReward);
        return level;
    }
}
