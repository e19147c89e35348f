/*
 * Merges a list of tables into a RemoteConfigData in place and returns the same object it was
 * given. Each incoming table is matched by TableIndex against RemoteAllTables.TableDatas and is
 * either patched field by field or appended as is. The same merge applies the defaults in
 * FirebaseRemoteController.Start and the remote tables after a fetch.
 */
using System;
using UnityEngine;

public class LoadRemoteLevels : MonoBehaviour
{
    public RemoteConfigData Load(RemoteTables remoteTables, RemoteConfigData remoteConfigData)
    {
        // Matches are checked against the list as it grows, so two incoming tables with the same
        // index are not both appended. With incoming indices 5 and 5 and no existing 5, the first
        // is appended and the second overrides it. Appended tables are the incoming instances
        // themselves.
        foreach (TableRemoteData remoteLevel in remoteTables.TableDatas)
        {
            if (this.HasLevelInDefault(remoteLevel, remoteConfigData))
            {
                remoteConfigData = this.OverrideLevel(remoteLevel, remoteConfigData);
            }
            else
            {
                remoteConfigData = this.CreateLevel(remoteLevel, remoteConfigData);
            }
        }
        return remoteConfigData;
    }

    private RemoteConfigData OverrideLevel(TableRemoteData remoteLevel, RemoteConfigData remoteConfigData)
    {
        foreach (TableRemoteData tableRemoteData in remoteConfigData.RemoteAllTables.TableDatas)
        {
            if (tableRemoteData.TableIndex == remoteLevel.TableIndex)
            {
                // SlotCount is copied only when positive, and the lists only when non-null and
                // non-empty, so a remote entry cannot clear them.
                if (remoteLevel.SlotCount > 0)
                {
                    tableRemoteData.SlotCount = remoteLevel.SlotCount;
                }
                if (remoteLevel.LevelTablePropertiesRemote != null && remoteLevel.LevelTablePropertiesRemote.TargetList != null && remoteLevel.LevelTablePropertiesRemote.TargetList.Count > 0)
                {
                    tableRemoteData.LevelTablePropertiesRemote.TargetList = remoteLevel.LevelTablePropertiesRemote.TargetList;
                }
                if (remoteLevel.LevelTablePropertiesRemote != null && remoteLevel.LevelTablePropertiesRemote.SlotInitialValues != null && remoteLevel.LevelTablePropertiesRemote.SlotInitialValues.Count > 0)
                {
                    tableRemoteData.LevelTablePropertiesRemote.SlotInitialValues = remoteLevel.LevelTablePropertiesRemote.SlotInitialValues;
                }
                // BalanceData is replaced as a whole object, not merged. Any balance value the
                // remote object leaves at its type default replaces the existing table's value.
                if (remoteLevel.BalanceData != null)
                {
                    tableRemoteData.BalanceData = remoteLevel.BalanceData;
                }
                // Flags are copied only when true, so remote data can switch a flag on but never
                // off: a default SingleTable of true stays true when the remote entry says false.
                if (remoteLevel.SingleTable)
                {
                    tableRemoteData.SingleTable = remoteLevel.SingleTable;
                }
                if (remoteLevel.HasMultipleTarget)
                {
                    tableRemoteData.HasMultipleTarget = remoteLevel.HasMultipleTarget;
                }
                if (remoteLevel.HasHiddenCoinActive)
                {
                    tableRemoteData.HasHiddenCoinActive = remoteLevel.HasHiddenCoinActive;
                }
                if (remoteLevel.AdaptiveDiscount)
                {
                    tableRemoteData.AdaptiveDiscount = remoteLevel.AdaptiveDiscount;
                }
                if (remoteLevel.FrozenOffer)
                {
                    tableRemoteData.FrozenOffer = remoteLevel.FrozenOffer;
                }
                if (remoteLevel.SlowCoins)
                {
                    tableRemoteData.SlowCoins = remoteLevel.SlowCoins;
                }
                // Only the first table with this index is patched.
                return remoteConfigData;
            }
        }
        return remoteConfigData;
    }

    private RemoteConfigData CreateLevel(TableRemoteData remoteLevel, RemoteConfigData remoteConfigData)
    {
        remoteConfigData.RemoteAllTables.TableDatas.Add(remoteLevel);
        return remoteConfigData;
    }

    /// <summary>
    /// A linear scan, so one merge costs (incoming tables × existing tables) comparisons.
    /// </summary>
    private bool HasLevelInDefault(TableRemoteData remoteLevel, RemoteConfigData remoteConfigData)
    {
        foreach (TableRemoteData tableRemoteData in remoteConfigData.RemoteAllTables.TableDatas)
        {
            if (tableRemoteData.TableIndex == remoteLevel.TableIndex)
            {
                return true;
            }
        }
        return false;
    }
}
