/*
 * Holds one table's remotely tuned settings: its index, slot count, feature toggles and nested
 * property and balance data.
 */
using System;
using UnityEngine;
using UnityEngine.Serialization;

public enum TableSizeType : byte
{
    /// <summary>
    /// The enum is byte-backed and Big is 0, so an unset value reads as Big.
    /// </summary>
    Big,
    Medium,
    Small
}

[System.Serializable]
public class TableRemoteData
{
    public int TableIndex;
    public bool SingleTable;
    public bool HasMultipleTarget;
    public bool HasHiddenCoinActive;
    public bool AdaptiveDiscount;
    public bool FrozenOffer;
    public bool SlowCoins;
    public int SlotCount;
    public LevelTablePropertiesRemote LevelTablePropertiesRemote;
    public BalanceData BalanceData;
}
