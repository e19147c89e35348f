using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class SlotController : MonoBehaviour
{
    public List<SlotSystem> SlotSystems;
    private Coroutine loadCoroutine;

    [SerializeField][Space(10)] private SlotRentable rentedSlot;
    public List<SlotSystem> RentableSlotSystems;

    [SerializeField][Space(10)] private int readyToMergeSlotCount;

    public UnityAction ShowAvailableRentableSlotEvent;
    public UnityAction<int> DiscountAndIndicateGivenFirstLockedSlotEvent;
    public UnityAction<int> DeleteAllGivenCoinTypeEvent;

    private void Awake()
    {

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
        return default;
    }

    public void MergeAllMergeableSlots()
    {

    }
    private void RaiseMergeButtonClickedEvent(int mergeableSlotCounter)
    {

    }

    public SlotSystem GetFirstLockedSlot()
    {
        return null;
    }

    public SlotSystem GetFirstInactiveSlot()
    {
        return null;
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
        return null;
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
        return default;
    }
    public bool HasAnyEmptySlotByGivenSlotType(params SlotType[] slotTypes)
    {
        return default;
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
        return default;
    }

    public void SetClosedSlotPriceAfterCoinOpened()
    {
 
    }

    public void FetchSaveableSlotsList()
    {

    }
    public List<SlotSystem> DetectEmptySlotPointsOnSlotOpened()
    {
        return null;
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
        return null;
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

    }

    private SlotSystem GetAvailableRentableSlot()
    {
        return null;
    }

    public SlotOpened OnThrowOutCoinsFromRentSlotIfPossible()
    {
        return null;
    }

    private void OnDiscountAndIndicateGivenFirstLockedSlot(int slotIndex)
    {
 
    }

    public void HandleNextSlotAfterPurchase(SlotSystem clickedSlotSystem)
    {

    }

    public CoinOfferWithRewardedAd CheckAndGetActiveCoinOffer()
    {
        return null;
    }
}
