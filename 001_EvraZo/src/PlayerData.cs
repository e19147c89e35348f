/*
 * Serializable player record made of integer counters, level and checkpoint positions, and a
 * dictionary of per-level values keyed by level index. The current-level accessors use
 * LevelManager.Instance._levelIndex as the key, so they need that manager to exist and its index
 * to point at the level wanted. Entries are added or replaced through SetCurrentLevelValuesVirtual
 * and removed through DeleteLevel.
 */
using System;
using System.Collections.Generic;
using Il2CppDummyDll;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[Token(Token = "0x2000068")]
[Serializable]
public class PlayerData : BaseData
{
	[Token(Token = "0x40001EC")]
	[FieldOffset(Offset = "0x28")]
	public int RentedCount;

	[Token(Token = "0x40001ED")]
	[FieldOffset(Offset = "0x2C")]
	public int DealCount;

	[Token(Token = "0x40001EE")]
	[FieldOffset(Offset = "0x30")]
	public int MergeCount;

	[Token(Token = "0x40001EF")]
	[FieldOffset(Offset = "0x34")]
	public int ComboCount;

	[Token(Token = "0x40001F0")]
	[FieldOffset(Offset = "0x38")]
	public int ShuffleCount;

	[Token(Token = "0x40001F1")]
	[FieldOffset(Offset = "0x3C")]
	public int ExtraCoinCount;

	[Token(Token = "0x40001F2")]
	[FieldOffset(Offset = "0x40")]
	public int X2IncomeCount;

	[Token(Token = "0x40001F3")]
	[FieldOffset(Offset = "0x44")]
	public int Free100CoinsCount;

	[Token(Token = "0x40001F4")]
	[FieldOffset(Offset = "0x48")]
	public int LevelEnd2xCount;

	[Token(Token = "0x40001F5")]
	[FieldOffset(Offset = "0x4C")]
	public int CoinMoved;

	[Token(Token = "0x40001F6")]
	[FieldOffset(Offset = "0x50")]
	public int CoinWrongMoved;

	[Token(Token = "0x40001F7")]
	[FieldOffset(Offset = "0x54")]
	public int CoinMovedEveryMerge;

	[Token(Token = "0x40001F8")]
	[FieldOffset(Offset = "0x58")]
	public int CoinWrongMovedEveryMerge;

	[Token(Token = "0x40001F9")]
	[FieldOffset(Offset = "0x5C")]
	public int RV_Count;

	[Token(Token = "0x40001FA")]
	[FieldOffset(Offset = "0x60")]
	public int Inter_Count;

	[Token(Token = "0x40001FB")]
	[FieldOffset(Offset = "0x64")]
	public int IAP_Count;

	[Token(Token = "0x40001FC")]
	[FieldOffset(Offset = "0x68")]
	public int Restart_Count;

	[Token(Token = "0x40001FD")]
	[FieldOffset(Offset = "0x6C")]
	public int Level;

	[Token(Token = "0x40001FE")]
	[FieldOffset(Offset = "0x70")]
	public int LevelInTable;

	[Token(Token = "0x40001FF")]
	[FieldOffset(Offset = "0x74")]
	public int TableStartLevel;

	[Token(Token = "0x4000200")]
	[FieldOffset(Offset = "0x78")]
	public int TimerLevel;

	[Token(Token = "0x4000201")]
	[FieldOffset(Offset = "0x7C")]
	public int TimerTableLevel;

	[Token(Token = "0x4000202")]
	[FieldOffset(Offset = "0x80")]
	public int CheckPointLevel;

	[Token(Token = "0x4000203")]
	[FieldOffset(Offset = "0x84")]
	public int CheckPointLevelInTable;

	[Token(Token = "0x4000204")]
	[FieldOffset(Offset = "0x88")]
	public int CheckPointTableStartLevel;

	[Token(Token = "0x4000205")]
	[FieldOffset(Offset = "0x8C")]
	public int CheckPointTimerTableLevel;

	/// <summary>
	/// Per-level values keyed by level index. The constructor creates it empty, so a new record has
	/// no entries.
	/// </summary>
	[Token(Token = "0x4000206")]
	[FieldOffset(Offset = "0x90")]
	public Dictionary<int, LevelValuesVirtual> SlotVirtuals;

	[Token(Token = "0x6000290")]
	[Address(RVA = "0x204B614", Offset = "0x204B614", VA = "0x204B614")]
	public bool HasLevelExists(int value)
	{
		return default(bool);
	}

	[Token(Token = "0x6000291")]
	[Address(RVA = "0x204B66C", Offset = "0x204B66C", VA = "0x204B66C")]
	public void DeleteLevel(int value)
	{
		// Dictionary.Remove returns false and changes nothing when the index has no entry.
		SlotVirtuals.Remove(value);
	}

	[Token(Token = "0x6000292")]
	[Address(RVA = "0x204A62C", Offset = "0x204A62C", VA = "0x204A62C")]
	public LevelValuesVirtual GetCurrentLevelValuesVirtual()
	{
		// The indexer throws KeyNotFoundException when the current index has no entry, so an entry
		// has to be set before it is read.
		return SlotVirtuals[LevelManager.Instance._levelIndex];
	}

	[Token(Token = "0x6000293")]
	[Address(RVA = "0x2043A14", Offset = "0x2043A14", VA = "0x2043A14")]
	public void SetCurrentLevelValuesVirtual(LevelValuesVirtual value)
	{
		// The indexer adds an entry when none exists and replaces it otherwise.
		SlotVirtuals[LevelManager.Instance._levelIndex] = value;
	}

	[Token(Token = "0x6000294")]
	[Address(RVA = "0x204B50C", Offset = "0x204B50C", VA = "0x204B50C")]
	public PlayerData()
	{
		// Created here so that Remove and both indexer calls have a dictionary to work on in a new
		// record.
		SlotVirtuals = new Dictionary<int, LevelValuesVirtual>();
	}
}
