using UnityEngine;

public class CheckRemoteLevelData
{
    public LevelValuesVirtual GetLevelData(int tableLevel)
    {
        
        return null;
    }

    public TableRemoteData GetTableData(int tableLevel)
    {
        return null;
    }

    public LevelValuesVirtual CreateLevelClass(TableRemoteData data)
    {
        return null;
    }
}
