/*
 * Recomputes after game events whether the player can deal or merge, keeps the deal and merge
 * buttons in line, reports free slot points, handles the adaptive discount on the first locked
 * slot and raises the no-more-moves event. Fifteen EventManager listeners lead to CheckMoves,
 * while MoneyChanged refreshes only the deal button. The busy flags are set through their setters
 * and feed ControlCanDeal and NoMoreMovesActivationCondition. In CheckMoves the deal and merge
 * refreshes must run before the no-more-moves test, which reads their cached CanDeal and CanMerge.
 */
using DG.Tweening;
using System;
using System.Linq;
using UnityEngine;

public class ControlAndCheckManager : MonoBehaviour
{
    private static ControlAndCheckManager instance;
    public static ControlAndCheckManager Instance { get => instance; }
    /// <summary>
    /// Cleared in Awake and changed through the setters below; dealing or shuffling blocks a deal,
    /// and coin throwing holds back the no-more-moves event.
    /// </summary>
    [SerializeField] bool IsShuffling, IsDealing, IsCoinThrowing;
    /// <summary>
    /// Cached result of ControlCanDeal, later read by NoMoreMovesActivationCondition.
    /// </summary>
    public bool CanDeal;
    /// <summary>
    /// Cached result of HasAnyMergeableSlotSystems, set in HandleMergeButtons.
    /// </summary>
    public bool CanMerge;
    [SerializeField] private DealButton dealButton;
    [SerializeField] private MergeButton mergeButton;

    private void Awake()
    {
        instance = this;
        IsShuffling = false;
        IsDealing = false;
        IsCoinThrowing = false;
    }

    private void OnEnable()
    {
        // Sixteen listeners; every handler except OnMoneyChanged only calls CheckMoves.
        EventManager.StartListening(EventParameters.EnergyRenew,       OnEnergyRenew);
        EventManager.StartListening(EventParameters.EnergyRanOut,      OnEnergyRanOut);
        EventManager.StartListening(EventParameters.Deal,              OnDeal);
        EventManager.StartListening(EventParameters.CoinAddedToOffer,  OnCoinOfferAdded);
        EventManager.StartListening(EventParameters.HasMergeableSlot,  OnHasMergeableSlot);
        EventManager.StartListening(EventParameters.LevelInitComplete, LevelInitializationComplete);
        EventManager.StartListening(EventParameters.Shuffle,           OnShuffleCompletes);
        EventManager.StartListening(EventParameters.TransferComplete,  OnTransferComplete);
        EventManager.StartListening(EventParameters.RentSlotOpen,      OnRentSlotOpened);
        EventManager.StartListening(EventParameters.RentSlotThrow,     OnRentSlotThrown);
        EventManager.StartListening(EventParameters.RentSlotClosed,    OnRentSlotClosed);
        EventManager.StartListening(EventParameters.ChangedState,      OnTutorialChangedState);
        EventManager.StartListening(EventParameters.OpenSlot,          OnSlotOpened);
        EventManager.StartListening(EventParameters.Merge,             OnMerge);
        EventManager.StartListening(EventParameters.TableChanged,      OnTableChanged);
        EventManager.StartListening(EventParameters.MoneyChanged,      OnMoneyChanged);
    }

    private void OnDisable()
    {
        // Must mirror the OnEnable list entry for entry so no handler stays registered.
        EventManager.StopListening(EventParameters.EnergyRenew,        OnEnergyRenew);
        EventManager.StopListening(EventParameters.EnergyRanOut,       OnEnergyRanOut);
        EventManager.StopListening(EventParameters.Deal,               OnDeal);
        EventManager.StopListening(EventParameters.CoinAddedToOffer,   OnCoinOfferAdded);
        EventManager.StopListening(EventParameters.HasMergeableSlot,   OnHasMergeableSlot);
        EventManager.StopListening(EventParameters.LevelInitComplete,  LevelInitializationComplete);
        EventManager.StopListening(EventParameters.Shuffle,            OnShuffleCompletes);
        EventManager.StopListening(EventParameters.TransferComplete,   OnTransferComplete);
        EventManager.StopListening(EventParameters.RentSlotOpen,       OnRentSlotOpened);
        EventManager.StopListening(EventParameters.RentSlotThrow,      OnRentSlotThrown);
        EventManager.StopListening(EventParameters.RentSlotClosed,     OnRentSlotClosed);
        EventManager.StopListening(EventParameters.ChangedState,       OnTutorialChangedState);
        EventManager.StopListening(EventParameters.OpenSlot,           OnSlotOpened);
        EventManager.StopListening(EventParameters.Merge,              OnMerge);
        EventManager.StopListening(EventParameters.TableChanged,       OnTableChanged);
        EventManager.StopListening(EventParameters.MoneyChanged,       OnMoneyChanged);
    }

    /// <summary>
    /// Repeats the OnEnable registrations, for calls outside the enable cycle.
    /// </summary>
    public void ReSubscribe()
    {
        EventManager.StartListening(EventParameters.EnergyRenew,       OnEnergyRenew);
        EventManager.StartListening(EventParameters.EnergyRanOut,      OnEnergyRanOut);
        EventManager.StartListening(EventParameters.Deal,              OnDeal);
        EventManager.StartListening(EventParameters.CoinAddedToOffer,  OnCoinOfferAdded);
        EventManager.StartListening(EventParameters.HasMergeableSlot,  OnHasMergeableSlot);
        EventManager.StartListening(EventParameters.LevelInitComplete, LevelInitializationComplete);
        EventManager.StartListening(EventParameters.Shuffle,           OnShuffleCompletes);
        EventManager.StartListening(EventParameters.TransferComplete,  OnTransferComplete);
        EventManager.StartListening(EventParameters.RentSlotOpen,      OnRentSlotOpened);
        EventManager.StartListening(EventParameters.RentSlotThrow,     OnRentSlotThrown);
        EventManager.StartListening(EventParameters.RentSlotClosed,    OnRentSlotClosed);
        EventManager.StartListening(EventParameters.ChangedState,      OnTutorialChangedState);
        EventManager.StartListening(EventParameters.OpenSlot,          OnSlotOpened);
        EventManager.StartListening(EventParameters.Merge,             OnMerge);
        EventManager.StartListening(EventParameters.TableChanged,      OnTableChanged);
        EventManager.StartListening(EventParameters.MoneyChanged,      OnMoneyChanged);
    }

    #region //EVENT HANDLERS

    /// <summary>
    /// Handlers ignore their payload; the event only triggers a fresh check.
    /// </summary>
    public void OnEnergyRenew(object parameters)
    {
        CheckMoves();
    }

    public void OnEnergyRanOut(object parameters)
    {
        CheckMoves();
    }

    public void OnDeal(object parameters)
    {
        CheckMoves();
    }

    public void OnCoinOfferAdded(object parameters)
    {
        CheckMoves();
    }

    public void LevelInitializationComplete(object parameters)
    {
        CheckMoves();

    }

    public void OnShuffleCompletes(object parameters)
    {
        CheckMoves();
    }

    public void OnTransferComplete(object parameters)
    {
        CheckMoves();
    }

    public void OnRentSlotOpened(object parameters)
    {
        CheckMoves();
    }

    public void OnRentSlotThrown(object parameters)
    {
        CheckMoves();
    }

    public void OnRentSlotClosed(object parameters)
    {
        CheckMoves();
    }

    public void OnTutorialChangedState(object parameters)
    {
        CheckMoves();
    }

    public void OnSlotOpened(object parameters)
    {
        CheckMoves();
    }

    public void OnMerge(object parameters)
    {
        CheckMoves();
    }

    /// <summary>
    /// Also stores the result in CanDeal; example: money 50, first deal price 60, no deal or
    /// shuffle running and two free points gives false.
    /// </summary>
    public bool ControlCanDeal()//deal
    {
        // Energy is left out: without it the deal button stays on, and its deal opens the energy pop-up.
        CanDeal = !IsDealing && !IsShuffling && SlotController.Instance.DetectEmptySlotPointsOnSlotOpened().Count > 0
                  && HasAmountMoney(GlobalVariables.CurrentLevelData.GetFirstDealPrice());
        return CanDeal;
    }

    public void OnTableChanged(object parameters)
    {
        CheckMoves();
    }

    // Money that comes or goes without a move (a reward, a purchase, a cheat) changes only whether a deal can be paid.
    public void OnMoneyChanged(object parameters)
    {
        // Money can change before the slots or the level data exist, so the refresh waits for
        // both.
        if (SlotController.Instance != null && GlobalVariables.CurrentLevelData != null)
            HandleDealButton();
    }

    private void HandleDealButton()
    {
        // The price is refreshed before interactability is decided, so the button and text show
        // the price that check uses.
        if (dealButton != null) dealButton.ChangeCurrentPrice(GlobalVariables.CurrentLevelData.GetFirstDealPrice());
        GamePlayUIController.Instance.SetDealPriceText();
        if (dealButton != null) dealButton.ChangeInteractable(ControlCanDeal());
    }  
    
    public void HandleMergeButtons()
    {
        // Also stores the result in CanMerge for the no-more-moves test.
        CanMerge = SlotController.Instance.HasAnyMergeableSlotSystems();
        if (mergeButton != null) mergeButton.ChangeInteractable(CanMerge);
    }
    
    public void HandleRentableSlot()
    {
    }

    public void HandleShuffleButton()
    {
    }

    public void OnHasMergeableSlot(object parameters)
    {
        CheckMoves();
    }

    // The free points left in the opened and the rented slots, told when they change; none left is a full table.
    private int lastEmptySlotCount = -1;
    public void CheckEmptySlotCountOpenedAndRentable()
    {
        // Only slot systems with a coin holder take part in either sum.
        var holders = SlotController.Instance.SlotSystems.FindAll(x => x.GetCoinHolder() != null);
        int opened = holders.FindAll(x => x.IsValidSlotType(SlotType.SlotOpened)).Sum(x => x.GetCoinHolder().GetEmptySlotPlacePointCount());
        int rented = holders.FindAll(x => x.IsValidSlotType(SlotType.SlotRentable)).Sum(x => x.GetCoinHolder().GetEmptySlotPlacePointCount());
        // Only the total is compared; example: 3 opened plus 2 rented before and 4 plus 1 now
        // gives 5 both times, so nothing is raised.
        if (opened + rented == lastEmptySlotCount)
            return;
        lastEmptySlotCount = opened + rented;
        GameEventManager.Instance.Raise(new EmptySlotCountEventParameters { EmptyOpenedSlotPlacePointCount = opened, EmptyRentableSlotPlacePointCount = rented }, EventTypes.EMPTY_SLOT_COUNT);
        // Raised only when the total changes to 0, so once each time the table fills.
        if (opened + rented == 0)
            GameEventManager.Instance.Raise(null, EventTypes.SLOTS_ARE_FULL);
    }

    public bool GetSlotPlacePointsFillPercentage(float percentage)
    {
        return false;
    }

    private void ActivateTutorialHandForFirstLockedSlot(bool activationBool, float delay, params System.Type[] validStates)
    {
    }    

    public bool HasAmountMoney(float value)
    {
        // Inclusive: money equal to the value is enough.
        return MoneyManager.Instance.GetMoneyAmount() >= value;
    }

    public bool GetIsShuffling()
    {
        return IsShuffling;
    }

    public void SetIsShuffling(bool value)
    {
        IsShuffling = value;
    }

    public bool GetIsDealing()
    {
        return IsDealing;
    }

    public void SetIsDealing(bool value)
    {
        IsDealing = value;
    }

    public bool GetIsCoinThrowing()
    {
        return IsCoinThrowing;
    }

    public void SetIsCoinThrowing(bool value)
    {
        IsCoinThrowing = value;
    }

    public void CancelHold(float duration)
    {
    }

    public void WaitForEndingCoinThrowing(SlotBase fromSlot, SlotBase toSlot, float waitTime)
    {
    }

    // No deal can be paid and the first locked slot costs more than the player has.
    public bool DiscountCondition()
    {
        SlotSystem firstLocked = SlotController.Instance.GetFirstLockedSlot();
        // Example: money 40, deal price 50, locked slot at 80 gives true; with the slot at 30 it
        // gives false.
        return !HasAmountMoney(GlobalVariables.CurrentLevelData.GetFirstDealPrice()) && firstLocked != null && !HasAmountMoney(firstLocked.GetSlotCurrentPrice());
    }

    // On a level with adaptive discount a stuck player is offered the first locked slot cheaper; the off-flag gives the normal price back once they have it.
    private void HandleAdaptiveDiscount()
    {
        SlotSystem firstLocked = SlotController.Instance.GetFirstLockedSlot();
        // Nothing happens on levels without adaptive discount or once no slot is locked.
        if (!GlobalVariables.CurrentLevelData.GetAdaptiveDiscount() || firstLocked == null)
            return;
        if (DiscountCondition())
            SlotController.Instance.DiscountAndIndicateGivenFirstLockedSlotEvent?.Invoke(firstLocked.Index);
        else if (GlobalVariables.CurrentLevelData.GetSlotPriceDiscountOffIfHasAmountMoneyToBuy() && HasAmountMoney(firstLocked.GetSlotOpenPrice()))
            firstLocked.SetNormalPriceToClosedSlot();
    }

    public bool CanDealHiddenCoinAfterOpenXAmountSlot()
    {
        // Example: DealHiddenCoinAfterSlotX 3 with three opened slots gives true.
        return SlotController.Instance.SlotSystems.FindAll(x => x.IsValidSlotType(SlotType.SlotOpened)).Count >= GlobalVariables.FirebaseRemoteConfigData.DealHiddenCoinAfterSlotX;
    }

    public bool CheckPointCondition()
    {
        // True when the remote CheckPointType is above 0 and the current target index still lies
        // inside the target list.
        return GlobalVariables.FirebaseRemoteConfigData.CheckPointType > 0 && GlobalVariables.CurrentLevelData.GetCurrentTargetIndex() < GlobalVariables.CurrentLevelData.GetTargetList().Count;
    }

    public bool NoMoreMovesActivationCondition()
    {
        Debug.Log("SHUFFLE SAY: isCoinThrowing: " + IsCoinThrowing + " canDeal: " + CanDeal + " canMerge: " + CanMerge);
        // All must hold: no coin in flight, no free point in opened slots, and the cached CanDeal
        // and CanMerge both false.
        return !IsCoinThrowing && SlotController.Instance.DetectEmptySlotPointsOnSlotOpened().Count == 0
               && !CanDeal && !CanMerge;
    }

    public bool HasShuffleFree()
    {
        return false;
    }

    public bool HasRentFree()
    {
        return false;
    }

    // After each move the buttons follow the rules; with no move left the no-more-moves panel is asked for.
    private void CheckMoves()
    {
        // Skips everything until the level and slot controller exist and at least one slot is
        // opened.
        if (SlotController.Instance == null || GlobalVariables.CurrentLevelData == null || !SlotController.Instance.SlotSystems.Exists(x => x.IsValidSlotType(SlotType.SlotOpened)))
            return;
        // Deal and merge run first because the no-more-moves test below reads their cached flags.
        HandleDealButton();
        HandleMergeButtons();
        CheckEmptySlotCountOpenedAndRentable();
        // Runs after the counts, using the money and prices current at this check.
        HandleAdaptiveDiscount();
        if (NoMoreMovesActivationCondition())
            GameEventManager.Instance.Raise(null, EventTypes.NOMOREMOVESPANELOPENED);
    }
    #endregion //-EVENT HANDLERS
}
