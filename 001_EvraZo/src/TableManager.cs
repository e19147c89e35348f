/*
 * Builds the level's tables along the z axis and tracks which one is active. On Start it makes
 * sure player data exists and creates level values and start money the first time a level index is
 * seen. It then stores the current level data, spawns the first table and trims it to the level's
 * slot count. The first table's z depends on LineControl.placePointDivider, and a visual-only
 * table is placed distanceEveryTableBucket1 further along. SpawnNextTable offsets from the current
 * active table by currentNextTableDistance but does not change which table is active.
 */
using System.Collections.Generic;
using UnityEngine;

public class TableManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only; later instances are neither used as Instance nor destroyed.
    /// </summary>
    private static TableManager instance;
    [SerializeField] private TableController tableController;
    
    [SerializeField] private Transform tableJustForVisual;
    [SerializeField] private Transform spawnedTableJustForVisual;

    [Space(10)] [SerializeField] private TableController previousActiveTable;
    [SerializeField] private TableController currentActiveTable;
    [SerializeField] private Vector3 lastSpawnedTablePosition;

    [Space(10)] [SerializeField] private Transform firstTableSpawnPositionKontrol;
    [SerializeField] private Transform firstTableSpawnPositionVaryant;

    [Space(10)] [SerializeField] [Range(0, 25)] private float distanceEveryTableBucket1;
    [SerializeField] [Range(0, 25)] private float distanceEveryTableBucket2With15Slot;
    [SerializeField] [Range(0, 25)] private float distanceEveryTableBucket2With10Slot;
    /// <summary>
    /// Read by SpawnNextTable, so SetCurrentNextTableDistance should be called first, or the
    /// serialized value is used.
    /// </summary>
    [SerializeField] private float currentNextTableDistance;
    
    [Space(10)] [SerializeField] [Range(0, 5)] private float transitionDurationBetweenTables;
    
    public static TableManager Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    private void Start()
    {
        var levelIndex = LevelManager.Instance._levelIndex;
        // ??= creates a PlayerData when none exists and stores it back, so every later read sees
        // the same object.
        var player = GlobalVariables.GameData.Player ??= new PlayerData();
        // Level values and start money are created only the first time this level index appears in
        // SlotVirtuals, so a reload keeps saved state and money.
        if (!player.SlotVirtuals.ContainsKey(levelIndex))
        {
            player.SetCurrentLevelValuesVirtual(new CheckRemoteLevelData().GetLevelData(levelIndex));
            MoneyManager.Instance.SetMoneyAmount(player.GetCurrentLevelValuesVirtual().GetStartMoneyAmount());
        }
        // Must be set before SpawnFirstTable, which reads the theme from it, and before the
        // slot-count trim.
        GlobalVariables.CurrentLevelData = player.GetCurrentLevelValuesVirtual();
        var table = SpawnFirstTable();
        table.DeleteExcessSlots(GlobalVariables.CurrentLevelData.CurrentTableSlotCount);
    }

    public TableController SpawnFirstTable()
    {
        var spawnedTable = Instantiate(tableController, GetFirstTableSpawnPosition(), Quaternion.Euler(0, 0, 0));
        
        spawnedTable.transform.position = GetFirstTableSpawnPosition();

        SetSpawnedTableValues(spawnedTable);

        // Only the first table becomes active here.
        SetCurrentActiveTable(spawnedTable);
        ThemeManager.Instance.ChangeTheme(GlobalVariables.CurrentLevelData.GetLevelThemeValue());
        
        SpawnTableJustForVisual(distanceEveryTableBucket1);

        return spawnedTable;
    }

    /// <summary>
    /// x and y come from the variant anchor. z comes from the control anchor: unchanged for divider
    /// 3, plus 1.275 for divider 4, so a control z of 10 gives 11.275. Any other divider keeps the
    /// variant anchor's own z.
    /// </summary>
    private Vector3 GetFirstTableSpawnPosition()
    {
        var variantTablePosition = firstTableSpawnPositionVaryant.position;
        
        variantTablePosition.x = firstTableSpawnPositionVaryant.position.x;

        switch (LineControl.placePointDivider)
        {
            case 3:
                variantTablePosition.z = firstTableSpawnPositionKontrol.position.z;
                break;
            
            case 4:
                variantTablePosition.z = firstTableSpawnPositionKontrol.position.z + 1.275f;
                break;
        }
        
        return variantTablePosition;
    }

    private void SpawnTableJustForVisual(float nextTableDistance)
    {
        // The visual table sits at y 0, nextTableDistance beyond the first table's z.
        var spawnedTable = Instantiate(tableJustForVisual,
            new Vector3(GetFirstTableSpawnPosition().x, 0, GetFirstTableSpawnPosition().z + nextTableDistance),
            Quaternion.Euler(0, 0, 0));
        
        spawnedTable.position = 
            new Vector3(GetFirstTableSpawnPosition().x, 0, GetFirstTableSpawnPosition().z + nextTableDistance);
        
        spawnedTableJustForVisual = spawnedTable.transform;
    }
    
    public TableController SpawnNextTable()
    {
        // y is forced to 0. With the active table at z 20 and a distance of 12, the new table
        // spawns at z 32.
        var spawnPosition =
            new Vector3(currentActiveTable.transform.position.x, 0,
                currentActiveTable.transform.position.z + GetCurrentNextTableDistance());
        
        var spawnedTable = Instantiate(tableController,spawnPosition, Quaternion.Euler(0, 0, 0));
       
        spawnedTable.transform.position = spawnPosition;

        SetSpawnedTableValues(spawnedTable);
        
        return spawnedTable;
    }

    public void SetSpawnedTableValues(TableController spawnedTable)
    {
        spawnedTable.tableDataController.Table.Value = spawnedTable;

        spawnedTable.tableDataController.CurrentActiveTable.Value = false;
        spawnedTable.tableDataController.PreviousActiveTable.Value = false;
        
        // Toggling the object off and on after the data is assigned reruns its components'
        // OnDisable and OnEnable, so they see the new values.
        spawnedTable.gameObject.SetActive(false);
        spawnedTable.gameObject.SetActive(true);
    }

    public TableController GetCurrentActiveTable()
    {
        return currentActiveTable;
    }
        
    private void SetPreviousActiveTable(TableController table)
    {
        previousActiveTable = table;
    }

    public TableController GetPreviousActiveTable()
    {
        return previousActiveTable;
    }

    private void SetCurrentActiveTable(TableController table)
    {
        currentActiveTable = table;
    }

    public Transform GetSpawnedTableJustForVisual()
    {
        return spawnedTableJustForVisual;
    }

    public float GetDistanceEveryTable() => distanceEveryTableBucket1;

    public void SetCurrentNextTableDistance(float value) => currentNextTableDistance = value;

    public float GetCurrentNextTableDistance() => currentNextTableDistance; 

    public float GetTransitionDurationBetweenTables() => transitionDurationBetweenTables;

    /// <summary>
    /// Points NextTableBoardTargetUI at the first child of this manager, the visual table prefab
    /// and the spawned visual table in turn, resetting its position each time, then plays its
    /// animations. Each transform needs a child, and targetPoint ends on the spawned visual table's
    /// child.
    /// </summary>
    public void DisablePreviousActiveTable()
    {
       var movingTables = new List<Transform>()
       {
           transform,
           tableJustForVisual,
           spawnedTableJustForVisual
       };
       
       var nextTableBoardTargetUI = NextTableBoardTargetUI.Instance;

       movingTables.ForEach(x =>
       {
           nextTableBoardTargetUI.targetPoint = x.GetChild(0);
        
           nextTableBoardTargetUI.ResetTargetPosition();           
       });
       
       nextTableBoardTargetUI.PlayAnims();       
    }
}
