using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Vector2 = UnityEngine.Vector2;
using Vector3 = UnityEngine.Vector3;
 
public class SlotRentable : SlotBase, ICoinTransfer, IPointsInSlot, ISlideCoinInSlot, IMerge
{
    public bool isTransferingFromSlotRentableToAnotherSlot = false;
    public RentableSlotState RentableState;
 
    [SerializeField]
    [Space(10)]
    private SlotSystem parentSlotSystem;
 
    [SerializeField]
    private SlotRentableDecorator slotRentableDecorator;
 
    [SerializeField]
    [Space(10)]
    private Transform BuyArea;
 
    [SerializeField]
    private SlotRentableBuyButton slotRentablebuyButton;
 
    [SerializeField]
    private Transform OpenedArea;
 
    [SerializeField]
    [Space(10)]
    private Transform moneyVirtualSpawnPoint;
 
    [SerializeField]
    private Transform moneyIndicatorSpawnPoint;
 
    [SerializeField]
    [Space(10)]
    private TutorialHandParentCanvas tutorialHandParentCanvas;
 
    [SerializeField]
    [Space(10)]
    private List<SlotPlacePoint> slots = new List<SlotPlacePoint>();
 
    [SerializeField]
    [Space(10)]
    private TextMeshPro CloseTimerText;
 
    [SerializeField]
    private float SlotOpenPrice;
 
    [SerializeField]
    private float CurrentSlotOpenPrice;
 
    private bool hasCloseTimerStart = false;
 
    private float closeTimer;
 
    private bool waitingForClose = false;
 
    private bool isMerging = false;
 
    [Space(10)]
    public UnityAction OnMergeable;
 
    public UnityAction OnNotMergeable;
 
    public UnityAction<bool, bool> OnPlayDisappearParticle;
 
    public UnityAction OnTimerComplete;
 
    public UnityAction OnSlotSaveAction;
 
    private Tween slotsAreAlmostFullTween;
 
    private Tween moveForDisappearTween;
 
    private void Awake()
    {
    }
 
    private void OnEnable()
    {
    }
 
    private void Start()
    {
    }
 
    private void OnDisable()
    {
    }
 
    private void Update()
    {
    }
 
    public void ThrowOutIfPossibleAndSet()
    {
    }
 
    public void IsMergeableSlot(object parameters)
    {
    }
 
    public bool IsMergeableSlot()
    {
        return default(bool);
    }
 
    public void SetIsMerging(bool value)
    {
    }
 
    public bool GetIsMerging()
    {
        return default(bool);
    }
 
    public void Merge(float rewardCoinAmountForMerge, bool IsCombo = false)
    {
    }
 
    public IEnumerator MergeSequence(float rewardCoinAmountForMerge, bool IsCombo = false)
    {
        return default(IEnumerator);
    }
 
    private void SpawnCoinsAfterMerge(int spawnableCoinIndex, int coinCount)
    {
    }
 
    public RentableSlotState GetRentableSlotState()
    {
        return default(RentableSlotState);
    }
 
    public bool CheckRentableSlotState(RentableSlotState rentableSlotState)
    {
        return default(bool);
    }
 
    private void ChangeStateToOpened()
    {
    }
 
    public void ChangeState(RentableSlotState rentableSlotState)
    {
    }
 
    private bool HasAnyCoinInSlotPlacePoints()
    {
        return default(bool);
    }
 
    public bool IsEmptyAllSlots()
    {
        return default(bool);
    }
 
    public bool IsFullAllSlots()
    {
        return default(bool);
    }
 
    public List<SlotPlacePoint> GetEmptySlotPlacePoints(int count, bool isReverse = false)
    {
        List<SlotPlacePoint> slots = new List<SlotPlacePoint>(this.slots);
 
        if(isReverse)
        {
            slots.Reverse();
        }
 
        List<SlotPlacePoint> list = new List<SlotPlacePoint>();
 
        for (int i = 0; i < slots.Count; i++)
        {
            if(list.Count < count)
            {
                if(!slots[i].IsFull())
                {
                    list.Add(slots[i]);
                }
            }
            else
            {
                break;
            }
        }
 
        return list;
    }
 
    public int GetEmptySlotPlacePointCount()
    {
        return default(int);
    }
 
    public int GetSlotPlacePointsCount()
    {
        return default(int);
    }
 
    public List<SlotPlacePoint> GetEmptySlotPlacePoints()
    {
        List<SlotPlacePoint> list = new List<SlotPlacePoint>();
 
        for (int i = 0; i < slots.Count;i++)
        {
            if(!slots[i].IsFull())
            {
                list.Add(slots[i]);
            }
        }
 
        return list;
    }
 
    public List<SlotPlacePoint> GetSlotPlacePoints()
    {
        return default(List<SlotPlacePoint>);
    }
 
    public SlotPlacePoint GetLastFullSlotPlacePoint()
    {
        return default(SlotPlacePoint);
    }
 
    public SlotPlacePoint GetAvailableSlotPlacePoint(bool reverse = false)
    {
        return default(SlotPlacePoint);
    }
 
    public List<CoinScript> GetAllAttachedCoins()
    {
        return default(List<CoinScript>);
    }
 
    public List<PlacedCoinsOnSlot> GetAllCoinBundleInfos()
    {
        return default(List<PlacedCoinsOnSlot>);
    }
 
    public SlotCoinInfo GetOpenedSlotInfo()
    {
        return default(SlotCoinInfo);
    }
 
    public void DestroyAllAttachedCoins()
    {
    }
 
    public void SetInitialSlotOpenPrice(float value)
    {
    }
 
    public void SetSlotCurrentPrice(float value)
    {
    }
 
    private void SetPriceText(float value)
    {
    }
 
    public int GetCurrentSlotPrice()
    {
        return default(int);
    }
 
    public int GetSlotOpenPrice()
    {
        return default(int);
    }
 
    public List<CoinScript> GetLastOrderCoinBundle()
    {
        return default(List<CoinScript>);
    }
 
    public List<CoinScript> GetLastOrderCoinBundleIfHiddenCoins()
    {
        return default(List<CoinScript>);
    }
 
    public List<List<CoinScript>> GetAllCoinBundles()
    {
        return default(List<List<CoinScript>>);
    }
 
    public List<CoinScript> GetCoinBundleByGuid(string guid)
    {
        return default(List<CoinScript>);
    }
 
    public List<CoinScript> GetAllHiddenCoins()
    {
        return default(List<CoinScript>);
    }
 
    public void RaiseLastBundleCoinsPositions()
    {
    }
 
    public void ResetLastBundleCoinsPositions(float waitForDelay)
    {
    }
 
    public IEnumerator CheckHiddenCoins()
    {
        return default(IEnumerator);
    }
 
    private void ResetCloseTimer()
    {
    }
 
    private void CloseTimerSet(float timer)
    {
    }
 
    private bool IsCountDownUnder0()
    {
        return default(bool);
    }
 
    private void RaiseIsMergeableEvent()
    {
    }
 
    private void RaiseMergeEvent(int IsCombo, int coinIndex)
    {
    }
 
    private void RaiseRentSlotOpenedEvent(bool rvAdWatched = true)
    {
    }
 
    private void RaiseRentSlotClosedEvent()
    {
    }
 
    private void RaiseRentSlotThrowCoinEvent()
    {
    }
 
    public void PlayMergeableParticle()
    {
    }
 
    public void StopMergeableParticle()
    {
    }
 
    public void PlaySlotsAreAlmostFullSequence()
    {
    }
 
    public void StopSlotsAreAlmostFullSequence()
    {
    }
 
    public override bool GetIsClickable()
    {
        return default(bool);
    }
 
    public override void SetIsClickable(bool value)
    {
    }
 
    public override void ClickOnSlot()
    {
    }
 
    public override void OnSlotSave()
    {
    }
 
    public void SlideAllCoinsToBack()
    {
    }
 
    public void OnRewardCompleteEventHandler(RentButtonType rentButtonType, bool rvAdWatched = true)
    {
    }
}
