using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Scripting;

public class LoadDefaultLevels : MonoBehaviour
{
    public RemoteTables Load()
    {
        List<TableRemoteData> list = new List<TableRemoteData>();
        for (int index = 0; index < this.AllLevels.Count; index++)
        {
            TableRemoteData tableRemoteData = this.GetTableData(this.AllLevels[index]);
            tableRemoteData.Index = index;
            list.Add(tableRemoteData);
        }
        RemoteTables remoteTables = new RemoteTables
        {
            Tables = list.ToList<TableRemoteData>()
        };
        foreach (TableRemoteData tableRemoteData2 in remoteTables.Tables)
        {
            tableRemoteData2.GridLevel = this.AllLevels[tableRemoteData2.Index].GridLevel;
            tableRemoteData2.DefaultTable = true;
        }
        return remoteTables;
    }

    private TableRemoteData GetTableData(LevelTablePropertiesScriptable levelData)
    {
        return new TableRemoteData
        {
            Number = levelData.GridLevel.Level_number,
            Name = levelData.GridLevel.level_data_name,
            Ratio = levelData.Rate,
            Head = (int)levelData.GridLevel.start_head_level,
            Locks = levelData.GridLevel.locks,
            Fills = levelData.GridLevel.pre_filledlcolumms,
            StartLevels = levelData.GridLevel.start_flat_levels.ToList<int>(),
            LevelPool = QualityManagerPanel.ConvertMergebaleListToShort(levelData.GridLevel.levelPool),
            TutorialHandProperty = levelData.GridLevel.tutorialHandProperty,
            HighlightedItemEntries = levelData.GridLevel.highlightedItemEntries.ToList<MergebaleIdEntry>(),
            UseLevelPoolForFirstCreation = levelData.GridLevel.useLevelPoolForFirstCreation
        };
    }

    [SerializeField]
    public List<LevelTablePropertiesScriptable> AllLevels;
}
