/*
 * Holds one level's state and tuning values as a serializable data object derived from BaseData,
 * with no game logic of its own. Most values are private serialized fields that can only be
 * reached through paired Set and Get methods. Two collections, CoinInfos and Slots, have
 * merge-style add methods that update an entry with the same key or append a new one. Slots can be
 * reached in two ways: the price and type accessors index by list position, while GetSlot searches
 * by each slot's SlotIndex.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using Sirenix.OdinInspector;


/// <summary>
/// Serializable lets Unity persist the public and SerializeField fields of this plain class, and
/// HideInInspector only hides a field in the inspector without stopping it from being saved.
/// </summary>
[Serializable]
public class LevelValuesVirtual : BaseData
{
    /// <summary>
    /// Public, so callers can write it directly as well as through SetInitialLastOpenedCoinValue.
    /// </summary>
    [HideInInspector]
    public int InitialLastOpenedCoinValue;
    [HideInInspector]
    public List<SlotVirtual> SlotInitialDatas;

    /// <summary>
    /// Second copy of the initial coin value and slot list, kept under a checkpoint name; this
    /// class only stores them and never copies between the two sets.
    /// </summary>
    [HideInInspector]
    public int InitialLastOpenedCoinValueForCheckpoint;
    [HideInInspector]
    public List<SlotVirtual> SlotInitialDatasForCheckpoint;

    /// <summary>
    /// Private yet still serialized because of SerializeField, so its value persists but other code
    /// can only reach it through the matching Get and Set methods.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private int CurrentTableIndex;
    [HideInInspector]
    [SerializeField]
    private int MergeCountInCurrentTable;

    [HideInInspector]
    [SerializeField]
    private float BorrowedMoneyFromUser;

    [HideInInspector]
    [SerializeField]
    private float StartMoneyAmount;

    /// <summary>
    /// Shown in the inspector inside an Odin box and foldout group. It has no initializer here, so
    /// it stays null until it is assigned or deserialized.
    /// </summary>
    [BoxGroup("Target Config"),FoldoutGroup("Target Config/More Info")] public List<Target> TargetList;

    [HideInInspector]
    [SerializeField]
    private int CurrentTargetIndex;

    /// <summary>
    /// Stored separately from CurrentTargetIndex, and nothing here keeps CurrentTarget equal to
    /// TargetList at that index; each must be set on its own.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    private Target CurrentTarget;

    [HideInInspector]
    [SerializeField]
    private int LevelThemeValue;
    [HideInInspector]
    [SerializeField]
    private int SlotPriceDiscountLimit;
    [HideInInspector]
    [SerializeField]
    private bool SlotPriceDiscountOffIfHasAmountMoneyToBuy;
    [HideInInspector]
    [SerializeField]
    private float FirstDealPrice;
    [HideInInspector]
    [SerializeField]
    private int LastOpenedCoinNumber;
    [HideInInspector]
    [SerializeField]
    private int ClosedCoinCount;
    [HideInInspector]
    [SerializeField]
    private float SlotPriceMultiplier;

    [HideInInspector]
    [SerializeField]
    private float MergeRewardMoney;

    [HideInInspector]
    [SerializeField]
    private int StartDeleteCoinAfterLevelX;

    [HideInInspector]
    [SerializeField]
    private int DeleteCoinEveryXLevel;

    [HideInInspector]
    [SerializeField]
    private int LastOpenedCoinDealMaxCount;

    [HideInInspector]
    [SerializeField]
    private int SecondToLastOpenedCoinDealMaxCount;

    [HideInInspector]
    [SerializeField]
    private int ThirdOpenedCoinDealMaxCount;

    [HideInInspector]
    [SerializeField]
    private int NewCoinOpenRewardAmount;

    [HideInInspector]
    [SerializeField]
    private int MultiMergeRewardAmount;

    [HideInInspector]
    [SerializeField]
    private float MultiMergeRewardMultiplier;

    [HideInInspector]
    [SerializeField]
    private float CurrentMoneyAmount;

    [HideInInspector]
    [SerializeField]
    private float CurrentDealPrice;


    [HideInInspector]
    [SerializeField]
    private int MinHighBoundForDealSystem;
    [HideInInspector]
    [SerializeField]
    private int MaxHighBoundForDealSystem;
    [HideInInspector]
    [SerializeField]
    private int MinLowBoundForDealSystem;
    [HideInInspector]
    [SerializeField]
    private int MaxLowBoundForDealSystem;
    /// <summary>
    /// From here the fields are public as well as serialized, so code can bypass their setters and
    /// write them directly.
    /// </summary>
    [HideInInspector]
    [SerializeField]
    public int CanDealHiddenCoinAfterSlotX;
    [HideInInspector]
    [SerializeField]
    public int MaxHiddenCoinGroupCountWithDeal;
    [HideInInspector]
    [SerializeField]
    public float PercentageOfHiddenCoinDeal;
    [HideInInspector]
    [SerializeField]
    public int MaxHiddenCoinCountWithDeal;

    [HideInInspector][SerializeField] public float LevelEndMinReward;
    [HideInInspector][SerializeField] public float LevelEndTargetReward;
    [HideInInspector][SerializeField] public bool SingleTable;
    [HideInInspector][SerializeField] public bool AdaptiveDiscount;
    [HideInInspector][SerializeField] public bool FrozenOffer;
    [HideInInspector][SerializeField] public bool HasMultipleTarget;
    [HideInInspector][SerializeField] public bool HasHiddenCoinActive;
    [HideInInspector][SerializeField] public bool SlowCoins;
    /// <summary>
    /// Set by SetSlotCount and read by GetSlotCount. It is independent of Slots.Count, which
    /// GetSlotsCount reports, so the two can disagree.
    /// </summary>
    [HideInInspector] [SerializeField] public int CurrentTableSlotCount;
    [HideInInspector] [SerializeField] public bool SequentialTable;

    /// <summary>
    /// Kept in ascending coinIndex order only when entries arrive through AddCoinInfo; SetCoinInfos
    /// stores whatever order it is given.
    /// </summary>
    [BoxGroup("Slot Config"), FoldoutGroup("Slot Config/More Info")] public List<CoinInfo> CoinInfos;

    /// <summary>
    /// Starts as an empty list, so AddSlot and GetSlotsCount work on a new instance until SetSlots
    /// replaces it, possibly with null.
    /// </summary>
    [BoxGroup("Slot Config"), FoldoutGroup("Slot Config/More Info")][SerializeField] public List<SlotVirtual> Slots = new List<SlotVirtual>();

    public void SetInitialLastOpenedCoinValue(int value)
    {
        this.InitialLastOpenedCoinValue = value;
    }
    public void SetInitialLastOpenedCoinValueForCheckpoint(int value)
    {
        this.InitialLastOpenedCoinValueForCheckpoint = value;
    }
    public void SetMergeCountInCurrentTable(int value)
    {
        this.MergeCountInCurrentTable = value;
    }
    public void SetBorrowedMoneyFromUser(float value)
    {
        this.BorrowedMoneyFromUser = value;
    }
    public void SetSequentialTable(bool value)
    {
        this.SequentialTable = value;
    }
    public void SetSlotCount(int value)
    {
        this.CurrentTableSlotCount = value;
    }
    public void SetCurrentTableIndex(int value)
    {
        this.CurrentTableIndex = value;
    }
    public void SetStartMoneyAmount(float value)
    {
        this.StartMoneyAmount = value;
    }
    /// <summary>
    /// Stores the caller's list reference, not a copy, so later changes the caller makes to that
    /// list show up here.
    /// </summary>
    public void SetTargetList(List<Target> value)
    {
        this.TargetList = value;
    }
    public void SetCurrentTargetIndex(int value)
    {
        this.CurrentTargetIndex = value;
    }

    /// <summary>
    /// Does not touch CurrentTargetIndex or TargetList.
    /// </summary>
    public void SetCurrentTargetValue(Target value)
    {
        this.CurrentTarget = value;
    }
    public void SetLevelThemeValue(int value)
    {
        this.LevelThemeValue = value;
    }

    public void SetSlotPriceDiscountLimit(int value)
    {
        this.SlotPriceDiscountLimit = value;
    }

    public void SetSlotPriceDiscountOffIfHasAmountMoneyToBuy(bool value)
    {
        this.SlotPriceDiscountOffIfHasAmountMoneyToBuy = value;
    }
    public void SetFirstDealPrice(float value)
    {
        this.FirstDealPrice = value;
    }
    /// <summary>
    /// Writes a Unity console log line on every call, in addition to storing the value.
    /// </summary>
    public void SetLastOpenedCoinNumber(int value)
    {
        this.LastOpenedCoinNumber = value;
        Debug.Log("SetLastOpenedCoinNumber: " + value);
    }
    public void SetClosedCoinCount(int value)
    {
        this.ClosedCoinCount = value;
    }
    public void SetSlotPriceMultiplier(float value)
    {
        this.SlotPriceMultiplier = value;

    }
    public void SetMergeRewardMoney(float value)
    {
        this.MergeRewardMoney = value;
    }
    public void SetStartDeleteCoinAfterLevelX(int value)
    {
        this.StartDeleteCoinAfterLevelX = value;
    }
    public void SetDeleteCoinEveryXLevel(int value)
    {
        this.DeleteCoinEveryXLevel = value;
    }

    public void SetLastOpenedCoinDealMaxCount(int value)
    {
        this.LastOpenedCoinDealMaxCount = value;
    }
    public void SetSecondToLastOpenedCoinDealMaxCount(int value)
    {
        this.SecondToLastOpenedCoinDealMaxCount = value;
    }
    public void SetThirdOpenedCoinDealMaxCount(int value)
    {
        this.ThirdOpenedCoinDealMaxCount = value;

    }
    public void SetNewCoinOpenRewardAmount(int value)
    {
        this.NewCoinOpenRewardAmount = value;

    }

    public void SetMultiMergeRewardAmount(int value)
    {
        this.MultiMergeRewardAmount = value;
    }
    public void SetMultiMergeRewardMultiplier(float value)
    {
        this.MultiMergeRewardMultiplier = value;
    }
    public void SetCurrentMoneyAmount(float value)
    {
        this.CurrentMoneyAmount = value;
    }
    public void SetCurrentDealPrice(float value)
    {
        this.CurrentDealPrice = value;
    }


    public void SetMinHighBoundForDealSystem(int value)
    {
        this.MinHighBoundForDealSystem = value;
    }
    public void SetMaxHighBoundForDealSystem(int value)
    {
        this.MaxHighBoundForDealSystem = value;
    }
    public void SetMinLowBoundForDealSystem(int value)
    {
        this.MinLowBoundForDealSystem = value;
    }
    public void SetMaxLowBoundForDealSystem(int value)
    {
        this.MaxLowBoundForDealSystem = value;
    }


    public void SetCanDealHiddenCoinAfterSlotX(int value)
    {
        this.CanDealHiddenCoinAfterSlotX = value;
    }


    public void SetMaxHiddenCoinGroupCountWithDeal(int value)
    {
        this.MaxHiddenCoinGroupCountWithDeal = value;
    }
    public void SetPercentageOfHiddenCoinDeal(float value)
    {
        this.PercentageOfHiddenCoinDeal = value;
    }
    public void SetMaxHiddenCoinCountWithDeal(int value)
    {
        this.MaxHiddenCoinCountWithDeal = value;
    }
    /// <summary>
    /// Adds a coin entry keyed by coinIndex, or updates the existing one. For example, with
    /// CoinInfos holding indices 1 and 3, adding index 3 with CoinCount 5 only sets the stored
    /// entry's CoinCount to 5, and the passed object is not kept. Adding index 2 appends it, and
    /// the sort then gives 1, 2, 3.
    /// </summary>
    public void AddCoinInfo(CoinInfo value)
    {
        bool hasCoin = false;
        var coinInfos = CoinInfos;

        // When no list has been assigned, the call returns without storing anything, so
        // SetCoinInfos must supply a list before this method can add entries.
        if (coinInfos == null)
            return;

        foreach (var info in coinInfos)
        {
            // Only the first entry with a matching coinIndex is updated, and only its CoinCount is
            // copied from value.
            if (info.coinIndex == value.coinIndex)
            {
                info.CoinCount = value.CoinCount;
                hasCoin = true;
                break;
            }
        }

        if (!hasCoin)
        {
            coinInfos.Add(value);
        }

        // Re-sorts after every add, so GetCoinInfo(i) walks coins in ascending coinIndex.
        // List.Sort is not stable, so entries that share an index may change relative order.
        coinInfos.Sort((a, b) => a.coinIndex.CompareTo(b.coinIndex));
    }
    /// <summary>
    /// Replaces the whole list reference and does not sort it.
    /// </summary>
    public void SetCoinInfos(List<CoinInfo> value)
    {
        this.CoinInfos = value;
    }



    /// <summary>
    /// slotIndex here is a position in Slots, not a SlotIndex value. Positions outside 0 to Count-1
    /// throw ArgumentOutOfRangeException from the list indexer.
    /// </summary>
    public void SetSlotOpenPrice(int slotIndex, float slotOpenPrice)
    {
        this.Slots[slotIndex].SetSlotOpenPrice(slotOpenPrice);
    }
    public void SetSlotCurrentPrice(int slotIndex, float slotCurrentPrice)
    {
        this.Slots[slotIndex].SetSlotCurrentPrice(slotCurrentPrice);
    }
    public void SetSlotType(int slotIndex, SlotType slotType)
    {
        this.Slots[slotIndex].SetSlotType(slotType);
    }
    public void SetSlots(List<SlotVirtual> value)
    {
        this.Slots = value;
    }

    /// <summary>
    /// Adds a slot keyed by SlotIndex, or copies the new slot's type, open price and current price
    /// into the existing one. New slots are appended unsorted, so list position can differ from
    /// SlotIndex. For example, with SlotIndex values 0 and 2, adding SlotIndex 1 puts it at
    /// position 2. GetSlotType(2) then reads that slot, while GetSlot(2) returns the one at
    /// position 1.
    /// </summary>
    public void AddSlot(SlotVirtual value)
    {
        bool hasSlot = false;
        // Throws NullReferenceException if SetSlots stored null.
        for (int i = 0; i < Slots.Count; i++)
        {
            if (Slots[i].SlotIndex == value.SlotIndex)
            {
                Slots[i].SetSlotType(value.slotType);
                Slots[i].SetSlotOpenPrice(value.SlotOpenPrice);
                Slots[i].SetSlotCurrentPrice(value.SlotCurrentPrice);
                hasSlot = true;
                break;
            }
            else
            {
                hasSlot = false;
            }
        }

        if (!hasSlot)
        {
            this.Slots.Add(value);
        }
    }
    public void SetLevelEndMinReward(float value)
    {
        this.LevelEndMinReward = value;
    }
    public void SetLevelEndTargetReward(float value)
    {
        this.LevelEndTargetReward = value;
    }
    public void SetSingleTable(bool value)
    {
        this.SingleTable = value;
    }
    public void SetAdaptiveDiscount(bool value)
    {
        this.AdaptiveDiscount = value;
    }
    public void SetFrozenOffer(bool value)
    {
        this.FrozenOffer = value;
    }
    public void SetHasMultipleTarget(bool value)
    {
        this.HasMultipleTarget = value;
    }
    public void SetHasHiddenCoinActive(bool value)
    {
        this.HasHiddenCoinActive = value;
    }
    public void SetSlowCoins(bool value)
    {
        this.SlowCoins = value;
    }
    //GETTER




    public int GetInitialLastOpenedCoinValue()
    {
        // Each getter from here returns its stored field unchanged, with no defaults or
        // validation.
        return InitialLastOpenedCoinValue;
    }
    public int GetInitialLastOpenedCoinValueForCheckpoint()
    {
        return InitialLastOpenedCoinValueForCheckpoint;
    }

    /// <summary>
    /// Returns the value last given to SetMergeCountInCurrentTable; nothing here increments it.
    /// </summary>
    public int GetMergeCountInCurrentTable()
    {
        return MergeCountInCurrentTable;
    }
    public float GetBorrowedMoneyFromUser()
    {
        return BorrowedMoneyFromUser;
    }
    public bool GetSequentialTable()
    {
        return SequentialTable;
    }
    /// <summary>
    /// Reads the same SingleTable field that SetSingleTable writes.
    /// </summary>
    public bool GetIsSingleTable()
    {
        return SingleTable;
    }
    /// <summary>
    /// Returns CurrentTableSlotCount as last set, not the number of entries in Slots.
    /// </summary>
    public int GetSlotCount()
    {
        return CurrentTableSlotCount;
    }
    public int GetCurrentTableIndex()
    {
        return CurrentTableIndex;
    }
    public float GetStartMoneyAmount()
    {
        return StartMoneyAmount;
    }
    /// <summary>
    /// Returns the live list, or null if none was ever assigned.
    /// </summary>
    public List<Target> GetTargetList()
    {
        return TargetList;
    }

    public int GetCurrentTargetIndex()
    {
        return CurrentTargetIndex;
    }

    /// <summary>
    /// May be null or stale relative to CurrentTargetIndex, since the two are set independently.
    /// </summary>
    public Target GetCurrentTargetValue()
    {
        return CurrentTarget;
    }
    public int GetLevelThemeValue()
    {
        return LevelThemeValue;
    }

    public int GetSlotPriceDiscountLimit()
    {
        return SlotPriceDiscountLimit;
    }

    public bool GetSlotPriceDiscountOffIfHasAmountMoneyToBuy()
    {
        return SlotPriceDiscountOffIfHasAmountMoneyToBuy;
    }
    public float GetFirstDealPrice()
    {
        return FirstDealPrice;
    }
    /// <summary>
    /// Reads the field written by SetLastOpenedCoinNumber, which logs every write.
    /// </summary>
    public int GetLastOpenedCoinNumber()
    {
        return LastOpenedCoinNumber;
    }
    public int GetClosedCoinCount()
    {
        return ClosedCoinCount;
    }
    public float GetSlotPriceMultiplier()
    {
        return SlotPriceMultiplier;

    }
    public float GetMergeRewardMoney()
    {
        return MergeRewardMoney;
    }
    public int GetStartDeleteCoinAfterLevelX()
    {
        return StartDeleteCoinAfterLevelX;
    }
    public int GetDeleteCoinEveryXLevel()
    {
        return DeleteCoinEveryXLevel;
    }

    public int GetLastOpenedCoinDealMaxCount()
    {
        return LastOpenedCoinDealMaxCount;
    }
    public int GetSecondToLastOpenedCoinDealMaxCount()
    {
        return SecondToLastOpenedCoinDealMaxCount;
    }
    public int GetThirdOpenedCoinDealMaxCount()
    {
        return ThirdOpenedCoinDealMaxCount;
    }
    public int GetNewCoinOpenRewardAmount()
    {
        return NewCoinOpenRewardAmount;
    }
    public int GetMultiMergeRewardAmount()
    {
        return MultiMergeRewardAmount;
    }
    public float GetMultiMergeRewardMultiplier()
    {
        return MultiMergeRewardMultiplier;
    }
    /// <summary>
    /// Returns the value last set; no method here adds to or subtracts from it.
    /// </summary>
    public float GetCurrentMoneyAmount()
    {
        return CurrentMoneyAmount;
    }
    public float GetCurrentDealPrice()
    {
        return CurrentDealPrice;
    }

    public int GetMinHighBoundForDealSystem()
    {
        return MinHighBoundForDealSystem;
    }
    public int GetMaxHighBoundForDealSystem()
    {
        return MaxHighBoundForDealSystem;
    }
    public int GetMinLowBoundForDealSystem()
    {
        return MinLowBoundForDealSystem;
    }
    public int GetMaxLowBoundForDealSystem()
    {
        return MaxLowBoundForDealSystem;
    }

    public int GetCanDealHiddenCoinAfterSlotX()
    {
        return CanDealHiddenCoinAfterSlotX;
    }


    public int GetMaxHiddenCoinGroupCountWithDeal()
    {
        return MaxHiddenCoinGroupCountWithDeal;
    }
    public float GetPercentageOfHiddenCoinDeal()
    {
        return PercentageOfHiddenCoinDeal;
    }
    public int GetMaxHiddenCoinCountWithDeal()
    {
        return MaxHiddenCoinCountWithDeal;
    }

    /// <summary>
    /// Returns the live list, so callers that modify it skip the ordering AddCoinInfo maintains.
    /// </summary>
    public List<CoinInfo> GetCoinInfos()
    {
        return CoinInfos;
    }

    /// <summary>
    /// Treats an unassigned list as empty, unlike GetCoinInfo, which indexes the list directly.
    /// </summary>
    public int GetCoinInfosCount()
    {
        if (CoinInfos == null)
            return 0;

        return CoinInfos.Count;
    }
    /// <summary>
    /// Indexes by position, which follows ascending coinIndex only if entries came through
    /// AddCoinInfo. It throws on a null list or an out-of-range position.
    /// </summary>
    public CoinInfo GetCoinInfo(int index)
    {
        return CoinInfos[index];
    }



    /// <summary>
    /// Like the setters above, these three read by list position, not by SlotIndex.
    /// </summary>
    public float GetSlotOpenPrice(int slotIndex)
    {
        return this.Slots[slotIndex].SlotOpenPrice;
    }
    public float GetSlotCurrentPrice(int slotIndex)
    {
        return this.Slots[slotIndex].SlotCurrentPrice;
    }
    public SlotType GetSlotType(int slotIndex)
    {
        return this.Slots[slotIndex].slotType;
    }
    /// <summary>
    /// Returns the live list, so callers see and cause changes without going through AddSlot.
    /// </summary>
    public List<SlotVirtual> GetSlots()
    {
        return this.Slots;
    }

    /// <summary>
    /// Counts list entries, which can differ from CurrentTableSlotCount.
    /// </summary>
    public int GetSlotsCount()
    {
        return this.Slots.Count;
    }

    /// <summary>
    /// Linear search by SlotIndex that returns the first match, so callers must handle the null
    /// returned when no slot has that index.
    /// </summary>
    public SlotVirtual GetSlot(int slotIndex)
    {
        for (int i = 0; i < Slots.Count; i++)
        {
            if (Slots[i].SlotIndex == slotIndex)
            {
                return Slots[i];
            }
        }

        return null;
    }

    /// <summary>
    /// The remaining getters read the public reward and flag fields, which other code can also
    /// write directly.
    /// </summary>
    public float GetLevelEndMinReward()
    {
        return LevelEndMinReward;
    }
    public float GetLevelEndTargetReward()
    {
        return LevelEndTargetReward;
    }
    public bool GetAdaptiveDiscount()
    {
        return AdaptiveDiscount;
    }
    public bool GetFrozenOffer()
    {
        return FrozenOffer;
    }
    public bool GetHasMultipleTarget()
    {
        return HasMultipleTarget;
    }
    public bool GetHasHiddenCoinActive()
    {
        return HasHiddenCoinActive;
    }
    public bool GetSlowCoins()
    {
        return SlowCoins;
    }
}
