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
        instance = this;
    }

    public int GetLevelIndex()
    {
        return GameParams.Instance.currentLevelIndex + 1;
    }

    public int GetLevelInTableIndex()
    {
        return GameParams.Instance.levelInTableIndex + 1;
    }

    public int GetLevelUiTarget()
    {
        return TableManager.Instance.currentTableConfig.TableLevels[(GameParams.Instance.levelInTableIndex % TableManager.Instance.currentTableConfig.TableLevels.Count)].level_id.coin_count_from;
    }

    public int GetTableLevel()
    {
        return GameParams.Instance.levelInTableIndex + 1;
    }

    public int GetLevelTarget()
    {
        return TableLogicManager.Instance.currentTableLevel.target;
    }

    public int GetMoney()
    {
        return BaseManager.Instance.currentMoney;
    }

    public int GetOpenedSlotCount()
    {
        int slotCount = GridManager.Instance.slots.Count;
        int activePaidSlotCount = GridManager.Instance.paidSlots.FindAll(item=> item.isAvailable).Count;
        int upgradedSlotCount = GridManager.Instance.slots.FindAll(item=> item.gameObject.GetComponentInChildren<SlotBoxUpgrade>() != null).Count;

        return slotCount + activePaidSlotCount + upgradedSlotCount;
    }

    public float GetNextSlotPrice()
    {
        MergeCost nextSlotPrice = GridManager.Instance.GetCurrentMergeCost();
        return nextSlotPrice.CoinCost;
    }
    
    public int GetCoinTypesCount()
    {
        return GridManager.Instance.mergeableContentBrokersList.FindAll(item => item.isAvailableWithLevel == true).Count;
    }

    public int GetCoinBaseLevel(int coinIdex)
    {
        CoinInfo coinInfo = GridManager.Instance.mergeableContentBrokersList.Find(item => item.CoinIndex == coinIdex);

        if(coinInfo != null && coinInfo.baseObjectData[0].brokerTransform.gameObject.activeSelf && coinInfo.isAvailableWithLevel && coinInfo.baseObjectData[0].activeObject)
        {
            return coinInfo.baseObjectData[0].activeObject.GetComponent<ContentBase>().level;
        }
        else
        {
            return 0;
        }
    }

    public Dictionary<string, object> AddFixedEvents(Dictionary<string, object> additionalData, bool decreaseTarget = false)
    {
        additionalData.Add("level", GetLevelIndex());
        additionalData.Add("level_in_table", GetLevelInTableIndex() - (decreaseTarget ? 1 : 0));
        additionalData.Add("level_ui_target", GetLevelUiTarget());
        additionalData.Add("table_level", GetTableLevel() - (decreaseTarget ? 1 : 0));
        additionalData.Add("level_target", GetLevelTarget());
        additionalData.Add("table_id", TableManager.Instance.currentTableId.ToString());
        additionalData.Add("table_name", TableManager.Instance.currentTableConfig.TableData.TableName);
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
