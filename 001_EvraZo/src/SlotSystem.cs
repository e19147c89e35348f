/*
 * Owns one slot position and its four alternative states (opened, locked, inactive, rentable).
 * ChangeSlotType keeps at most one of their GameObjects active. At Start it reads its saved entry
 * from the current level data by Index, which OnEnable takes from its place in SlotController's
 * list. From that entry it restores type, prices and rentable state, and it respawns saved coins
 * when the active state holds coins. All four states' save actions lead to SaveSlot, which writes
 * type, price, rentable state and coin lists back and saves the whole game data. It also routes
 * merge, price and offer operations to the right state object and raises slot events through the
 * game event manager.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
public class SlotSystem : MonoBehaviour
{
    public SlotType SlotType;
    [SerializeField][Space(10)] private SlotBase CurrentActiveSlot;
    [SerializeField][Space(10)] private SlotOpened SlotOpened;
    [SerializeField] private SlotLocked SlotLocked;
    [SerializeField] private SlotInactive SlotInactive;
    [SerializeField] private SlotRentable SlotRentable;
    [Space(10)]public CoinOfferWithRewardedAd attachedCoinOfferWithRewardedAd;
    public UnityAction<CoinOfferWithRewardedAd> SetAttachedCoinOffer;
    public OfferCoinType OfferedCoinType;
    [SerializeField] private bool IsOfferActive;

    [Space(10)] public UnityEvent SlotOpenedPlayOpenSequence;
    public UnityEvent SlotRentablePlayOpenSequence;

    [Space(10)] public SlotPlacePoint SlotPlacePoint;
    public int Index;
    public UICoinController UICoinController;
    public CoinOpenedSlot CoinOpenedSlot;
    public CoinSpawnerSlot CoinSpawnerSlot;
    public CoinBreakerSlot CoinBreakerSlot;
    public ExtraCoinOfferController ExtraCoinOfferController;
    public TargetReachPanelController PanelController;
    public SlotCoinSpawner coinSpawner;
    public SlotDataProcess dataProcess;
    public float offerSlotCoinConditionGiveChanceOperator;
    public UnityAction<float, string> OnShowMoneyForMergeBonus;
    public UnityAction<float> OnFreezeTime;
    public UnityAction<int> OnComboMerge;
    public UnityAction<UtilsMethod.MoneyEfectType> OnAlertMoneyTypeLabel;
    public UnityAction OnHideFloatingTargetReachUI;


    private void Awake()
    {
        // Replaces the serialized CoinOpenedSlot value with ExtraCoinOfferController at startup.
        CoinOpenedSlot = ExtraCoinOfferController;
        SetAttachedCoinOffer += SetAttachedCoinOfferWithRewardedAd;
        // All four states call SaveSlot, so whichever one is active can persist the slot.
        SlotOpened.OnSlotSaveAction += SaveSlot;
        SlotLocked.OnSlotSaveAction += SaveSlot;
        SlotInactive.OnSlotSaveAction += SaveSlot;
        SlotRentable.OnSlotSaveAction += SaveSlot;
        // Paired with the UnSubscribe in OnDestroy; the ?. there tolerates a missing manager
        // during teardown.
        GameEventManager.Instance.Subscribe(EventTypes.TARGET_REACHED, OnTargetReached);
        OnShowMoneyForMergeBonus += ShowMergeMoneyVirtual;
    }

    private void OnDestroy()
    {
        GameEventManager.Instance?.UnSubscribe(EventTypes.TARGET_REACHED, OnTargetReached);
    }

    private void OnTargetReached(object parameters)
    {
        // Every slot system reacts to the same event, so each one sets the shared flag and shows
        // its own panel.
        SceneSingleton.isTargetReached = true;
        PanelController.ChangeTargetReachPanelActive(true);
    }

    // The merge money just given flies from the slot to the money counter.
    private void ShowMergeMoneyVirtual(float value, string text)
    {
        // The amount shown is UtilsMethod.LastGivenMoney cast to int (fraction dropped, 12.9
        // becomes 12), not the value or text arguments.
        MoneyVirtualController.Instance.SpawnMoneyVirtual(SlotPlacePoint.transform, (int)UtilsMethod.LastGivenMoney);
    }

    void Start()
    {
        // Start runs after OnEnable, so Index is already set when the level data is looked up.
        SetSlotValuesToCurrentLevelData();
    }

    private void OnEnable()
    {
        // Index is this object's position in the parent controller's list, or -1 if it is not
        // listed.
        Index = GetComponentInParent<SlotController>().GetSlotSystemIndexByGivenSlotSystem(this);
    }

    public bool IsValidSlotType(params SlotType[] slotTypes)
    {
        // With no types passed, the result is false.
        return slotTypes.Contains(SlotType);
    }

    public void ChangeSlotType(SlotType type, bool playOpenSequence, bool calledFromLoad)
    {
        SlotType = type;
        // Each state's GameObject is active only when it matches the new type; a type outside
        // these four leaves all of them off.
        SlotOpened.gameObject.SetActive(type == SlotType.SlotOpened);
        SlotLocked.gameObject.SetActive(type == SlotType.SlotLocked);
        SlotInactive.gameObject.SetActive(type == SlotType.SlotInactive);
        SlotRentable.gameObject.SetActive(type == SlotType.SlotRentable);
        switch (type)
        {
            case SlotType.SlotOpened:
                ChangeCurrentActiveSlot(SlotOpened);
                if (playOpenSequence) SlotOpenedPlayOpenSequence.Invoke();
                break;
            case SlotType.SlotLocked:
                ChangeCurrentActiveSlot(SlotLocked);
                // Raised on every switch to locked, including during loading.
                RaiseSlotLockedActivateEvent();
                break;
            case SlotType.SlotInactive:
                ChangeCurrentActiveSlot(SlotInactive);
                break;
            case SlotType.SlotRentable:
                ChangeCurrentActiveSlot(SlotRentable);
                if (playOpenSequence) SlotRentablePlayOpenSequence.Invoke();
                break;
        }
        // Skipped while loading, so restoring from saved data does not save straight back over it.
        if (!calledFromLoad) CurrentActiveSlot.OnSlotSave();
    }

    public void OnRentableSlotTimerCompleteForDisable()
    {
        // A rented slot whose timer ran out goes back to locked and is saved. That raises
        // SLOT_LOCKED_ACTIVATE, and the next line also raises SLOT_LOCKED.
        ChangeSlotType(SlotType.SlotLocked, false, false);
        RaiseSlotLockedEvent();
    }

    void SetSlotValuesToCurrentLevelData()
    {
        var slotData = GlobalVariables.CurrentLevelData.GetSlot(Index);
        SlotOpened.SetSlotSystemIndex(Index);
        SlotLocked.SetSlotSystemIndex(Index);
        SlotInactive.SetSlotSystemIndex(Index);
        SlotRentable.SetSlotSystemIndex(Index);
        // Prices are set before the type change so the locked state already has them when it
        // activates.
        SlotLocked.SetInitialSlotOpenPrice(slotData.GetSlotOpenPrice());
        SlotLocked.SetSlotCurrentPrice(slotData.GetSlotCurrentPrice());
        // calledFromLoad is true, so no save happens here.
        ChangeSlotType(slotData.GetSlotType(), false, true);
        // The rentable state is restored after the type switch, so CurrentActiveSlot already
        // points at the rentable state.
        if (SlotType == SlotType.SlotRentable) SlotRentable.ChangeState(slotData.GetRentableSlotState());
        // Coins are respawned only for states that hold coins; the coroutine spawns them over
        // several frames.
        if (CurrentActiveSlot is IPointsInSlot) StartCoroutine(SpawnPlacedCoins(slotData));
    }

    private System.Collections.IEnumerator SpawnPlacedCoins(SlotVirtual slotData)
    {
        // Groups runs of equal entries into one spawn call. Indexes [3,3,5], equal usage types and
        // GUIDs ["a","a","b"] give a spawn of coin 3 with count 2 and GUID "a", then coin 5 with
        // count 1 and GUID "b".
        for (int i = 0, count; i < slotData.PlacedCoinIndexes.Count; i += count)
        {
            count = 1;
            // CoinUsageTypes and GUIDList must be at least as long as PlacedCoinIndexes, since
            // they are read at the same positions.
            while (i + count < slotData.PlacedCoinIndexes.Count && slotData.PlacedCoinIndexes[i + count] == slotData.PlacedCoinIndexes[i]
                   && slotData.CoinUsageTypes[i + count] == slotData.CoinUsageTypes[i] && slotData.GUIDList[i + count] == slotData.GUIDList[i])
                count++;
            // A null or empty GUID gets a fresh one, shared by the whole run.
            var guid = string.IsNullOrEmpty(slotData.GUIDList[i]) ? Guid.NewGuid().ToString() : slotData.GUIDList[i];
            // Waits for each spawn coroutine to finish, so runs spawn one after another.
            yield return SpawnManager.Instance.COR_Spawn(this, slotData.CoinUsageTypes[i], CoinSpawnReason.ByCreatingLevel,
                slotData.PlacedCoinIndexes[i], count, false, guid);
        }
        // Runs once, after every saved coin is back in place.
        ControlAndCheckManager.Instance.HandleMergeButtons();
    }

    private void SaveSlot()
    {
        var slotData = GlobalVariables.CurrentLevelData.GetSlot(Index);
        slotData.SetSlotType(SlotType);
        slotData.SetSlotCurrentPrice(GetSlotCurrentPrice());
        slotData.SetRentableSlotState(SlotRentable.GetRentableSlotState());
        // Coin lists are rewritten only for coin-holding states; for locked or inactive slots the
        // stored lists stay as they were.
        if (CurrentActiveSlot is IPointsInSlot holder)
        {
            var coins = holder.GetAllCoinBundleInfos();
            // The three lists are parallel and in holder order, which is the layout
            // SpawnPlacedCoins reads back.
            slotData.SetPlacedCoinIndexes(coins.Select(x => x.coinIndex).ToList());
            slotData.SetCoinUsageTypes(coins.Select(x => x.coinUsageType).ToList());
            slotData.SetGUIDList(coins.Select(x => x.guiid).ToList());
        }
        GlobalVariables.GameData.Player.SetCurrentLevelValuesVirtual(GlobalVariables.CurrentLevelData);
        // The whole game data is written on every slot save.
        new EvraZo.SaveLoadManager.DataManagerFacade().Save(GlobalVariables.GameData);
    }

    void ChangeCurrentActiveSlot(SlotBase slotBase)
    {
        CurrentActiveSlot = slotBase;
    }

    public void RaiseShowMoneyForMergeBonusEvent(float value, string text = null)
    {
        OnShowMoneyForMergeBonus?.Invoke(value, text);
    }

    public void RaiseFreezeTimeEvent(float seconds)
    {
        OnFreezeTime?.Invoke(seconds);
    }

    public void RaiseComboMergeEvent(int value)
    {
        OnComboMerge?.Invoke(value);
    }

    public void RaiseAlertMoneyTybeLabelEvent(UtilsMethod.MoneyEfectType type)
    {
        OnAlertMoneyTypeLabel?.Invoke(type);
    }

    public void RaiseExtraCoinOfferedEvent(int coinIndex, int coinCount, string placementName)
    {
        GameEventManager.Instance.Raise(new ExtraCoinOfferedEventParameters { CoinIndex = coinIndex, CoinCount = coinCount, RewardedPlacementName = placementName }, EventTypes.EXTRA_COIN_OFFERED);
    }

    public void RaiseExtraCoinOfferRemovedEvent()
    {
        GameEventManager.Instance.Raise(Index, EventTypes.EXTRA_COIN_OFFER_REMOVED);
    }

    public void HideFloatingTargetReachUI()
    {
        OnHideFloatingTargetReachUI?.Invoke();
    }

    public void ResetBackgroundsTween()
    {
        UICoinController.DoCanvasGroupAlpha(1);
    }

    public void RemoveSlotOpenedParentSystem()
    {
        SlotOpened.SetIsClickable(false);
    }

    public SlotBase GetCurrentActiveSlot()
    {
        return CurrentActiveSlot;
    }
    public SlotType GetSlotType()
    {
        return SlotType;
    }
    public SlotOpened GetSlotOpened()
    {
        return SlotOpened;
    }
    public SlotLocked GetSlotLocked()
    {
        return SlotLocked;
    }
    public SlotInactive GetSlotInactive()
    {
        return SlotInactive;
    }
    public SlotRentable GetSlotRentable()
    {
        return SlotRentable;
    }
    // The slot that holds coins now: the opened one, or the rentable one while its rent runs.
    public IPointsInSlot GetCoinHolder()
    {
        // A rentable slot holds coins only while its rent state is Opened; otherwise it, like
        // locked and inactive slots, returns null.
        if (SlotType == SlotType.SlotRentable)
            return SlotRentable.CheckRentableSlotState(RentableSlotState.Opened) ? SlotRentable : null;
        return SlotType == SlotType.SlotOpened ? SlotOpened : null;
    }
    public bool IsMergeable()
    {
        // Locked and inactive slots are never mergeable.
        return SlotType == SlotType.SlotOpened ? SlotOpened.IsMergeableSlot() : SlotType == SlotType.SlotRentable && SlotRentable.IsMergeableSlot();
    }
    public bool MergeIfMergeable(float rewardCoinAmountForMerge,bool IsCombo = false,bool canMerge = true)
    {
        if (!IsMergeable()) return false;
        // With canMerge false, this only probes: it reports true for a mergeable slot without
        // merging.
        if (canMerge) Merge(rewardCoinAmountForMerge, IsCombo);
        return true;
    }
    private void Merge(float rewardCoinAmountForMerge,bool IsCombo = false)
    {
        // The else branch is reached only for rentable slots, because IsMergeable has already
        // ruled out every other type.
        if (SlotType == SlotType.SlotOpened) SlotOpened.Merge(rewardCoinAmountForMerge, IsCombo);
        else SlotRentable.Merge(rewardCoinAmountForMerge, IsCombo);
    }
    public void HalveThePriceOfClosedSlot()
    {
        // Half the current price is rounded with Mathf.RoundToInt, which rounds .5 to the even
        // number: 25 gives 12, 27 gives 14.
        SlotLocked.SetSlotCurrentPrice(Mathf.RoundToInt(GetSlotCurrentPrice() / 2));
    }
    public void DecreaseSlotPriceToCurrentMoneyAmount()
    {
        // Lowers the price to the player's money when the money is smaller (price 300 with money
        // 120 gives 120); it never raises the price.
        SlotLocked.SetSlotCurrentPrice(Mathf.Min(GetSlotCurrentPrice(), GlobalVariables.GameData.UserMoneyAmount));
    }
    public void SetNormalPriceToClosedSlot()
    {
        // Restores the full open price, undoing any discount.
        SlotLocked.SetSlotCurrentPrice(GetSlotOpenPrice());
    }

    public float GetSlotOpenPrice()
    {
        return SlotLocked.GetSlotOpenPrice();
    }
    public float GetSlotCurrentPrice()
    {
        return SlotLocked.GetCurrentSlotPrice();
    }

    private void SetAttachedCoinOfferWithRewardedAd(CoinOfferWithRewardedAd coinOfferWithRewardedAd)
    {
        attachedCoinOfferWithRewardedAd = coinOfferWithRewardedAd;
        // A null offer clears the active flag and sets OfferedCoinType to None.
        IsOfferActive = coinOfferWithRewardedAd != null;
        OfferedCoinType = IsOfferActive ? coinOfferWithRewardedAd.GetOfferCoinType() : OfferCoinType.None;
    }
    public CoinOfferWithRewardedAd GetCoinOfferWithRewardedAd()
    {
        return attachedCoinOfferWithRewardedAd;
    }
    public bool GetIsOfferActive()
    {
        return IsOfferActive;
    }
    /// <summary>
    /// This event wraps Index in a parameter object, while RENT_SLOT_OPENED below passes Index
    /// itself as the payload.
    /// </summary>
    private void RaiseSlotOpenActivatedEvent()
    {
        GameEventManager.Instance.Raise(new SlotOpenActivateEventParameters { SlotIndex = Index }, EventTypes.SLOT_OPEN_ACTIVATE);
    }
    private void RaiseSlotLockedActivateEvent()
    {
        GameEventManager.Instance.Raise(new SlotLockedActivateEventParameters { SlotIndex = Index }, EventTypes.SLOT_LOCKED_ACTIVATE);
    }
    private void RaiseSlotLockedEvent()
    {
        GameEventManager.Instance.Raise(new SlotLockedEventParameters { SlotIndex = Index }, EventTypes.SLOT_LOCKED);
    }
    private void RaiseRentSlotOpenedEvent()
    {
        GameEventManager.Instance.Raise(Index, EventTypes.RENT_SLOT_OPENED);
    }
}
