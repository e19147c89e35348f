/*
 * Describes a slot's starting setup: its state, the price to open it and the coins placed on it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
public enum SlotType : byte
{
    None,
    SlotOpened,
    SlotLocked,
    SlotInactive,
    SlotRentable
}

[Serializable]
public class SlotScriptable
{
    public SlotType slotType;
    /// <summary>
    /// Range only limits the Inspector slider; code can still assign any float.
    /// </summary>
    [Range(0, 10000)] public float SlotOpenPrice;
    [Space(10)] public List<PlacedCoinsOnSlot> PlacedCoinsOnSlot = new List<PlacedCoinsOnSlot>();
}
