/*
 * Serializable data for one slot. It holds the slot's index, type, rentable state, open and
 * current prices, and three lists that describe the coins placed on it: coin indexes, usage types
 * and GUIDs. Every member is a one-line accessor, adder, setter or clearer over these fields, with
 * no checks of its own.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SlotVirtual : BaseData
{
    public int                 SlotIndex;
    public SlotType            slotType;
    public RentableSlotState   rentableSlotState;
    
    /// <summary>
    /// Range limits only the Inspector slider to 1 to 500000. The setters below accept any float.
    /// </summary>
    [Range(1, 500000f)]
    public float SlotOpenPrice;

    [Range(1, 500000f)]
    public float SlotCurrentPrice;

    //Needed for restarts
    public List<int>            PlacedCoinIndexes  = new List<int>();
    public List<CoinUsageType>  CoinUsageTypes     = new List<CoinUsageType>();
    public List<string>         GUIDList           = new List<string>();

    public void SetSlotType(SlotType                value)               => slotType           = value;
    public void SetRentableSlotState(RentableSlotState value)            => rentableSlotState  = value;
    public void SetSlotOpenPrice(float                 value)            => SlotOpenPrice      = value;
    public void SetSlotCurrentPrice(float              value)            => SlotCurrentPrice   = value;
    public void AddPlacedCoinIndex(int                 value)            => PlacedCoinIndexes.Add(value);
    public void AddCoinUsageTypes(CoinUsageType        value)            => CoinUsageTypes.Add(value);
    public void AddGUID(string                         value)            => GUIDList.Add(value);
    /// <summary>
    /// These setters replace the list reference rather than copying it, so later changes the caller
    /// makes to its list show up here.
    /// </summary>
    public void SetPlacedCoinIndexes(List<int>         value)            => PlacedCoinIndexes   = value;
    public void SetCoinUsageTypes(List<CoinUsageType>  value)            => CoinUsageTypes      = value;
    public void SetGUIDList(List<string>               value)            => GUIDList            = value;
    /// <summary>
    /// The index-based setters and getters throw ArgumentOutOfRangeException for an index past the
    /// list's end, so entries must be added before they can be set or read.
    /// </summary>
    public void SetPlacedCoinIndexValue(int index, int value)            => PlacedCoinIndexes[index] = value;
    public void SetCoinUsageTypeValue(int index, CoinUsageType value)    => CoinUsageTypes[index] = value;
    public void SetGUIID(int index, string guiid)                        => GUIDList[index] = guiid;
    public SlotType GetSlotType()                                        => slotType;
    public RentableSlotState GetRentableSlotState()                      => rentableSlotState;
    public float GetSlotOpenPrice()                                      => SlotOpenPrice;
    public float GetSlotCurrentPrice()                                   => SlotCurrentPrice;
    public int GetPlacedCoinIndexValue(int index)                        => PlacedCoinIndexes[index];
    public string GetGUIID(int index)                                    => GUIDList[index];
    
    /// <summary>
    /// Clearing empties each list in place and keeps the same list object, so anyone holding a
    /// reference to it sees it empty.
    /// </summary>
    public void ClearPlacedCoinIndexes()                                 => PlacedCoinIndexes.Clear();
    public void ClearCoinUsageTypes()                                    => CoinUsageTypes.Clear();
    public void ClearGUIDList()                                          => GUIDList.Clear();
}
