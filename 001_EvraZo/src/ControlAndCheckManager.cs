using DG.Tweening;
using System;
using System.Linq;
using UnityEngine;

public class ControlAndCheckManager : MonoBehaviour
{
    private static ControlAndCheckManager instance;
    public static ControlAndCheckManager Instance { get => instance; }
    [SerializeField] bool IsShuffling, IsDealing, IsCoinThrowing;
    public bool CanDeal;
    public bool CanMerge;

    private void Awake()
    {
        instance = this;
        IsShuffling = false;
        IsDealing = false;
        IsCoinThrowing = false;
    }

    private void OnEnable()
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
    }

    private void OnDisable()
    {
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
    }

    public void ReSubscribe()
    {
        EventManager.StartListening(EventParameters.EnergyRenew,       OnEnergyRenew);
        EventManager.StartListening(EventParameters.EnergyRanOut,      OnEnergyRanOut);
        EventManager.StartListening(EventParameters.Deal,              OnDeal);
        EventManager.StartListening(EventParameters.CoinAddedToOffer,  OnCoinOfferAdded);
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
    }

    #region //EVENT HANDLERS

    public void OnEnergyRenew(object parameters)
    {
    }

    public void OnEnergyRanOut(object parameters)
    {
    }

    public void OnDeal(object parameters)
    {
    }

    public void OnCoinOfferAdded(object parameters)
    {
    }

    public void LevelInitializationComplete(object parameters)
    {

    }

    public void OnShuffleCompletes(object parameters)
    {
    }

    public void OnTransferComplete(object parameters)
    {
    }

    public void OnRentSlotOpened(object parameters)
    {
    }

    public void OnRentSlotThrown(object parameters)
    {
    }

    public void OnRentSlotClosed(object parameters)
    {
    }

    public void OnTutorialChangedState(object parameters)
    {
    }

    public void OnSlotOpened(object parameters)
    {
    }

    public void OnMerge(object parameters)
    {
    }

    public bool ControlCanDeal()//deal
    {
        return false;
    }

    public void OnTableChanged(object parameters)
    {
    }

    private void HandleDealButton()
    {
    }  
    
    public void HandleMergeButtons()
    {
    }
    
    public void HandleRentableSlot()
    {
    }

    public void HandleShuffleButton()
    {
    }

    public void OnHasMergeableSlot(object parameters)
    {
    }

    public void CheckEmptySlotCountOpenedAndRentable()
    {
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
        return false;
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

    public bool DiscountCondition()
    {
        return false;
    }

    public bool CanDealHiddenCoinAfterOpenXAmountSlot()
    {
        return false;
    }

    public bool CheckPointCondition()
    {
        return false;
    }

    public bool NoMoreMovesActivationCondition()
    {
        Debug.Log("SHUFFLE SAY: isCoinThrowing: " + IsCoinThrowing + " canDeal: " + CanDeal + " canMerge: " + CanMerge);
        return !IsCoinThrowing && BoardManager.Instance.CheckForEmptyOpenedSlot().Count == 0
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
    #endregion //-EVENT HANDLERS
}
