/*
 * Gathers the game state sent with analytics events: level and table numbers, the current target,
 * money, unlocked coin types and slot counts. These are read from LevelManager,
 * GlobalVariables.CurrentLevelData, MoneyManager and TableManager. AddFixedEvents writes them all
 * into a caller's dictionary. The other public getters feed it and are also called on their own by
 * EventListener and EVentLevelSystem.
 */
using System.Collections.Generic;
using UnityEngine;
 using LionStudios.Suite.Analytics;
 using UnityEngine.Purchasing;

 public class EventFunctions : MonoBehaviour
{
    private string _prefKeySessionCount;
    private static EventFunctions instance;
    public static EventFunctions Instance
    {
        get
        {
            return instance;
        }
    }

    private void Awake()
    {
        // Each Awake overwrites instance, so Instance returns whichever component woke last.
        instance = this;
    }

    /// <summary>
    /// Turns the zero-based level index into a one-based number for reporting.
    /// </summary>
    public int GetLevelIndex()
    {
        return LevelManager.Instance._levelIndex + 1;
    }

    public int GetLevelInTableIndex()
    {
        return GlobalVariables.CurrentLevelData.GetCurrentTargetIndex() + 1;
    }

    /// <summary>
    /// Returns the same value as GetLevelTarget. The modulo wraps the target index into the list:
    /// with 5 targets, index 7 reads entry 2. An empty list makes the modulo throw
    /// DivideByZeroException.
    /// </summary>
    public int GetLevelUiTarget()
    {
        return GlobalVariables.CurrentLevelData.GetTargetList()[(GlobalVariables.CurrentLevelData.GetCurrentTargetIndex() % GlobalVariables.CurrentLevelData.GetTargetList().Count)].TargetCoinIndex;
    }

    public int GetTableLevel()
    {
        return GlobalVariables.CurrentLevelData.GetCurrentTableIndex() + 1;
    }

    public int GetLevelTarget()
    {
        return GlobalVariables.CurrentLevelData.GetTargetList()[GlobalVariables.CurrentLevelData.GetCurrentTargetIndex() % GlobalVariables.CurrentLevelData.GetTargetList().Count].TargetCoinIndex;
    }

    public int GetMoney()
    {
        return MoneyManager.Instance.GetMoneyAmount();
    }

    public int GetOpenedSlotCount()
    {
        SlotController slots = TableManager.Instance.GetCurrentActiveTable().GetSlotController();
        int slotCount = slots.GetGivenSpesificTypeSlotCount(SlotType.SlotOpened);
        // Open rentable slots are counted on top of the opened slots that the controller reports
        // by type.
        int activePaidSlotCount = slots.RentableSlotSystems.FindAll(item=> item.IsValidSlotType(SlotType.SlotOpened)).Count;
        int upgradedSlotCount = 0;

        return slotCount + activePaidSlotCount + upgradedSlotCount;
    }

    public float GetNextSlotPrice()
    {
        SlotSystem nextSlot = TableManager.Instance.GetCurrentActiveTable().GetSlotController().GetFirstLockedSlot();
        // Returns 0 when no locked slot remains.
        return nextSlot != null ? GlobalVariables.CurrentLevelData.GetSlotCurrentPrice(nextSlot.Index) : 0;
    }
    
    public int GetCoinTypesCount()
    {
        return GlobalVariables.CurrentLevelData.GetLastOpenedCoinNumber();
    }

    public int GetCoinBaseLevel(int coinIndex)
    {
        // With 3 coin types unlocked, indices 0 to 2 give 1 to 3 and indices 3 to 9 give 0.
        if(coinIndex < GetCoinTypesCount())
        {
            return coinIndex + 1;
        }
        else
        {
            return 0;
        }
    }

    /// <summary>
    /// Writes into the caller's dictionary and returns that same dictionary. Because it uses Add, a
    /// key already present throws ArgumentException, so callers change level_target afterwards
    /// through the indexer. decreaseTarget subtracts 1 from level_in_table and table_level only.
    /// </summary>
    public Dictionary<string, object> AddFixedEvents(Dictionary<string, object> additionalData, bool decreaseTarget = false)
    {
        additionalData.Add("level", GetLevelIndex());
        additionalData.Add("level_in_table", GetLevelInTableIndex() - (decreaseTarget ? 1 : 0));
        additionalData.Add("level_ui_target", GetLevelUiTarget());
        additionalData.Add("table_level", GetTableLevel() - (decreaseTarget ? 1 : 0));
        additionalData.Add("level_target", GetLevelTarget());
        additionalData.Add("table_id", GlobalVariables.CurrentLevelData.GetCurrentTableIndex().ToString());
        additionalData.Add("table_name", TableManager.Instance.GetCurrentActiveTable().name);
        additionalData.Add("money_amount", GetMoney());
        additionalData.Add("merge_coin_level_0", GetCoinBaseLevel(0));
        additionalData.Add("merge_coin_level_1", GetCoinBaseLevel(1));
        additionalData.Add("merge_coin_level_2", GetCoinBaseLevel(2));
        additionalData.Add("merge_coin_level_3", GetCoinBaseLevel(3));
        additionalData.Add("merge_coin_level_4", GetCoinBaseLevel(4));
        additionalData.Add("merge_coin_level_5", GetCoinBaseLevel(5));
        additionalData.Add("merge_coin_level_6", GetCoinBaseLevel(6));
        additionalData.Add("merge_coin_level_7", GetCoinBaseLevel(7));
        additionalData.Add("merge_coin_level_8", GetCoinBaseLevel(8));
        additionalData.Add("merge_coin_level_9", GetCoinBaseLevel(9));
        additionalData.Add("open_slot_count", GetOpenedSlotCount());
        additionalData.Add("next_slot_price", GetNextSlotPrice());
        additionalData.Add("merge_coin_count", GetCoinTypesCount());

        return additionalData;
    }
    
    public void ResetLevelData()
    {

    }
}
