using System;
using Lofelt.NiceVibrations;
using UnityEngine;
using UnityEngine.Scripting;

public class LoadRemoteLevels : MonoBehaviour
{
    public RemoteConfigData Load(RemoteTables remoteTables, RemoteConfigData remoteConfigData)
    {
        foreach (TableRemoteData remoteLevel in remoteTables.Tables)
        {
            if (remoteLevel.Ratio > -1f)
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
        foreach (TableRemoteData tableRemoteData in remoteConfigData.Tables.Tables)
        {
            if (tableRemoteData.Number == remoteLevel.Number)
            {
                if (remoteLevel.Ratio > 0f)
                {
                    tableRemoteData.Ratio = remoteLevel.Ratio;
                }
                if (remoteLevel.Head > 0)
                {
                    tableRemoteData.Head = remoteLevel.Head;
                }
                if (remoteLevel.Locks != null && remoteLevel.Locks.Count > 0)
                {
                    tableRemoteData.Locks = remoteLevel.Locks;
                }
                if (remoteLevel.Fills > 0)
                {
                    tableRemoteData.Fills = remoteLevel.Fills;
                }
                if (remoteLevel.StartLevels != null && remoteLevel.StartLevels.Count > 0)
                {
                    tableRemoteData.StartLevels = remoteLevel.StartLevels;
                }
                if (remoteLevel.LevelPool != null && remoteLevel.LevelPool.Count > 0)
                {
                    tableRemoteData.LevelPool = remoteLevel.LevelPool;
                }
                if (remoteLevel.HighlightedItemEntries != null && remoteLevel.HighlightedItemEntries.Count > 0)
                {
                    tableRemoteData.HighlightedItemEntries = remoteLevel.HighlightedItemEntries;
                }
                if (remoteLevel.UseLevelPoolForFirstCreation)
                {
                    tableRemoteData.UseLevelPoolForFirstCreation = remoteLevel.UseLevelPoolForFirstCreation;
                }
                remoteConfigData.Tables.Tables[tableRemoteData.Index] = tableRemoteData;
                return remoteConfigData;
            }
        }
        return remoteConfigData;
    }

    private RemoteConfigData CreateLevel(TableRemoteData remoteLevel, RemoteConfigData remoteConfigData)
    {
        if (!this.HasLevelInDefault(remoteLevel))
        {
            remoteConfigData.Tables.Tables.Add(remoteLevel);
        }
        return remoteConfigData;
    }

    private bool HasLevelInDefault(TableRemoteData remoteLevel)
    {
        foreach (TableRemoteData tableRemoteData in FirebaseRemoteController.Instance.remoteConfigData.Tables.Tables)
        {
            if (tableRemoteData.Number == remoteLevel.Number)
            {
                tableRemoteData.Number = remoteLevel.Number;
                tableRemoteData.Ratio = remoteLevel.Ratio;
                tableRemoteData.Head = remoteLevel.Head;
                tableRemoteData.Locks = remoteLevel.Locks;
                tableRemoteData.Fills = remoteLevel.Fills;
                tableRemoteData.StartLevels = remoteLevel.StartLevels;
                tableRemoteData.LevelPool = remoteLevel.LevelPool;
                return true;
            }
        }
        return false;
    }
}
