/*
 * Keeps the scene's ordered list of slot systems and answers questions about it: which slots can
 * merge, which are locked, inactive, opened or rentable, which have free coin points, and which
 * coins sit in opened slots. Awake stores the most recently awakened controller in the static
 * Instance. It also wires two of the controller's own UnityActions to private handlers, so other
 * code raises ShowAvailableRentableSlotEvent or DiscountAndIndicateGivenFirstLockedSlotEvent
 * instead of calling those handlers. Merging walks the list in order, asks each slot system to
 * merge, and reports the count through the game event manager. Most lookups return the first or
 * last match, so the order of SlotSystems decides which slot is picked.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class SlotController : MonoBehaviour
{
    private static SlotController instance;
    /// <summary>
    /// Null until an Awake has run; each later Awake overwrites it.
    /// </summary>
    public static SlotController Instance { get { return instance; } }
    public Tween mergeButtonActivationIndicatorTween;

    /// <summary>
    /// Positions in this list are the slot indexes: each SlotSystem reads its own position here in
    /// OnEnable, and events carry these positions.
    /// </summary>
    public List<SlotSystem> SlotSystems;
    private Coroutine loadCoroutine;

    [SerializeField][Space(10)] private SlotRentable rentedSlot;
    public List<SlotSystem> RentableSlotSystems;

    /// <summary>
    /// Written only by HasAnyMergeableSlotSystems(); GetReadyToMergeSlotCount returns the value
    /// from that method's last call, not a fresh count.
    /// </summary>
    [SerializeField][Space(10)] private int readyToMergeSlotCount;

    public UnityAction ShowAvailableRentableSlotEvent;
    public UnityAction<int> DiscountAndIndicateGivenFirstLockedSlotEvent;
    /// <summary>
    /// Awake does not attach a handler here; CloseCoin invokes it only when another listener has
    /// subscribed.
    /// </summary>
    public UnityAction<int> DeleteAllGivenCoinTypeEvent;

    public SlotController spawnableSlotDataController => this;
    /// <summary>
    /// Builds a new list on every read by gathering coins from the opened slots.
    /// </summary>
    public List<CoinScript> SpawnableObjects => GetAllCoinsInTheGame();

    private void Awake()
    {
        instance = this;
        ShowAvailableRentableSlotEvent += OnShowAvailableRentableSlot;
        DiscountAndIndicateGivenFirstLockedSlotEvent += OnDiscountAndIndicateGivenFirstLockedSlot;
    }
    void Start()
    {

    }

    private void OnEnable()
    {

    }
    private void OnDisable()
    {

    }
    void Update()
    {
   
    }
    public void HasAnyMergeableSlotSystems(object parameters)
    {

    }
    public void Resubscribe()
    {

    }
    private void LevelInitializationComplete(object parameters)
    {

    }
    public void ReSetAllSlotsIsMergeable()
    {

    }
    public bool HasAnyMergeableSlotSystems()
    {
        // Recounts over all slot systems and caches the total before answering, e.g. two mergeable
        // slots give 2 and true.
        readyToMergeSlotCount = SlotSystems.FindAll(x => x.IsMergeable()).Count;
        return readyToMergeSlotCount > 0;
    }

    public int GetReadyToMergeSlotCount()
    {
        return readyToMergeSlotCount;
    }

    public void MergeAllMergeableSlots()
    {
        int mergeableSlotCounter = 0;
        // Every slot is tried, not just the first. The counter rises once per slot that reported
        // mergeable, and each merge uses a reward amount of 1.
        SlotSystems.ForEach(x => { if (x.MergeIfMergeable(1)) mergeableSlotCounter++; });
        RaiseMergeButtonClickedEvent(mergeableSlotCounter);
    }
    private void RaiseMergeButtonClickedEvent(int mergeableSlotCounter)
    {
        // IsCombo is 1 only when more than one slot merged in the same click: 3 merges give
        // IsCombo 1 and ComboCount 3, 1 merge gives 0 and 1, and with none the event is still
        // raised with 0 and 0.
        GameEventManager.Instance.Raise(new MergeButtonClickedEventParameters { IsCombo = mergeableSlotCounter > 1 ? 1 : 0, ComboCount = mergeableSlotCounter }, EventTypes.MERGE_BUTTON_CLICKED_EVENT);
    }

    public SlotSystem GetFirstLockedSlot()
    {
        // First match in list order, or null when no slot is locked.
        return SlotSystems.Find(x => x.IsValidSlotType(SlotType.SlotLocked));
    }

    public SlotSystem GetFirstInactiveSlot()
    {
        return SlotSystems.Find(x => x.IsValidSlotType(SlotType.SlotInactive));
    }

    public SlotSystem GetTwoNextSlot()
    {
        return null;
    }

    private void SendTutorialCompletedEvent()
    {
    
    }
    public bool IsGivenSlotLastSlotOnSystem(SlotSystem slotSystem)
    {
        return default;
    }
    public SlotSystem GetLastOpenedSlotSystem()
    {
        // FindLast, so this is the opened slot with the highest list position, or null.
        return SlotSystems.FindLast(x => x.IsValidSlotType(SlotType.SlotOpened));
    }

    public SlotRentable GetRentedSlot()
    {
        return rentedSlot;
    }

    public void SetRentedSlot(SlotRentable rentedSlot)
    {
        this.rentedSlot = rentedSlot;
    }

    public int GetSlotSystemIndexByGivenSlotSystem(SlotSystem slotSystem)
    {
        return SlotSystems.IndexOf(slotSystem);
    }
    public bool HasAnyEmptySlotByGivenSlotType(params SlotType[] slotTypes)
    {
        // A slot counts only if its type is one of those given and it holds coins with at least
        // one free point. A rentable slot whose rent is not in the Opened state has no coin
        // holder, so it is skipped.
        return SlotSystems.Exists(x => x.IsValidSlotType(slotTypes) && x.GetCoinHolder() != null && !x.GetCoinHolder().IsFullAllSlots());
    }

    public bool HasAnyEmptyPointOnOpenedSlotExceptThis(int index)
    {

        return default;
    }

    public bool IsThisIndexNotFullAndAnotherOpenedSlotsAreFull(int index)
    {
        return default;
    }
    public int GetGivenSpesificTypeSlotCount(params SlotType[] slotType)
    {
        // Counts slots whose type matches any of the given types; called with no types, nothing
        // matches and the result is 0.
        return SlotSystems.FindAll(x => x.IsValidSlotType(slotType)).Count;
    }

    public void SetClosedSlotPriceAfterCoinOpened()
    {
 
    }

    public void FetchSaveableSlotsList()
    {
        // Each active state saves itself. Through SlotSystem's subscription, that writes the
        // slot's level data and saves the whole game data once per slot.
        SlotSystems.ForEach(x => x.GetCurrentActiveSlot().OnSlotSave());
    }
    public List<SlotSystem> DetectEmptySlotPointsOnSlotOpened()
    {
        // No type filter is needed: GetCoinHolder is null for locked, inactive and not-yet-opened
        // rentable slots.
        return SlotSystems.FindAll(x => x.GetCoinHolder() != null && !x.GetCoinHolder().IsFullAllSlots());
    }

    public List<SlotSystem> DetectEmptyAndNotCoinOfferedSlotSystemOnSlotOpened()
    {
        return null;
    }
    public List<SlotSystem> DetectNotCoinOfferedSlotSystemOnSlotOpened()
    {
        return null;
    }
    public List<CoinScript> GetAllCoinsInTheGame()
    {
        var coins = new List<CoinScript>();
        // Gathers only opened slots, so coins in an open rentable slot are left out; the coins
        // come back in SlotSystems order.
        SlotSystems.FindAll(x => x.IsValidSlotType(SlotType.SlotOpened)).ForEach(x => coins.AddRange(x.GetSlotOpened().GetAllAttachedCoins()));
        return coins;
    }

    public void CloseCoin(int coinIndex)
    {
        DeleteAllGivenCoinTypeEvent?.Invoke(coinIndex);
    }

    private void OnDeleteAllGivenCoinType(int deleteableCoinIndex)
    {
        
    }

    public void DeleteAllCoinOffers()
    {

    }
    public void FetchAndSetClosedSlotPriceAfterSlotOpened()
    {

    }

    private void OnShowAvailableRentableSlot()
    {
        // Nothing is raised when no rentable slot is waiting in the Buy state; otherwise the event
        // carries the slot's list position.
        var slotSystem = GetAvailableRentableSlot();
        if (slotSystem != null)
            GameEventManager.Instance.Raise(new RentSlotAvailableEventParameters { slotSystemIndex = SlotSystems.IndexOf(slotSystem) }, EventTypes.RENT_SLOT_AVAILABLE);
    }

    private SlotSystem GetAvailableRentableSlot()
    {
        return SlotSystems.Find(x => x.IsValidSlotType(SlotType.SlotRentable) && x.GetSlotRentable().CheckRentableSlotState(RentableSlotState.Buy));
    }

    public SlotOpened OnThrowOutCoinsFromRentSlotIfPossible()
    {
        // Returns the first opened slot that has a free point, or null through ?. when every
        // opened slot is full. Rentable slots are never returned.
        return SlotSystems.Find(x => x.IsValidSlotType(SlotType.SlotOpened) && !x.GetSlotOpened().IsFullAllSlots())?.GetSlotOpened();
    }

    // The slot's price comes down to the player's money, not below the level's discount limit, and the locked slots show again whether they can be opened.
    private void OnDiscountAndIndicateGivenFirstLockedSlot(int slotIndex)
    {
        // slotIndex is a list position and must be in range, or the indexer throws.
        SlotSystem slot = SlotSystems[slotIndex];
        slot.DecreaseSlotPriceToCurrentMoneyAmount();
        // Worked through: open price 500, current price 300, money 120, limit 200. The line above
        // gives min(300,120)=120. Because 120<200, the price becomes min(500,200)=200. The floor
        // is the limit unless the open price itself is lower.
        if (slot.GetSlotCurrentPrice() < GlobalVariables.CurrentLevelData.GetSlotPriceDiscountLimit())
            slot.GetSlotLocked().SetSlotCurrentPrice(Mathf.Min(slot.GetSlotOpenPrice(), GlobalVariables.CurrentLevelData.GetSlotPriceDiscountLimit()));
        // Runs after the price change so the openable indicators compare money against the new
        // price.
        MoneyManager.Instance.CheckAndFetchLockedSlotOpenableIndicators.Invoke();
    }

    public void HandleNextSlotAfterPurchase(SlotSystem clickedSlotSystem)
    {

    }

    public CoinOfferWithRewardedAd CheckAndGetActiveCoinOffer()
    {
        return null;
    }
}
