/*
 * A rentable coin slot that opens from the Buy state through a reward callback and then holds
 * coins in an ordered list of place points. Coins are grouped into bundles by their BundleCount,
 * and the last bundle with more than one coin can merge into a single new coin while paying out
 * money. While the slot is Opened, Update runs a close countdown. When it hits zero, closing waits
 * until no merge is running, then each coin is moved to an opened slot offered by the parent
 * SlotController (or destroyed if none is offered) and the slot returns to Buy. Global DEAL,
 * TRANSFER_COMPLETE and HAS_MERGEABLE_SLOT events are subscribed in OnEnable and removed in
 * OnDisable, and all of them forward to OnSlotSave.
 */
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
    /// <summary>
    /// Set to true for the duration of a throw-out and cleared by a 0.4 s delayed call, which
    /// matches the length of the coin move tweens.
    /// </summary>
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
 
    /// <summary>
    /// True while the close countdown is running; Update decrements closeTimer only while this is
    /// set.
    /// </summary>
    private bool hasCloseTimerStart = false;
 
    private float closeTimer;
 
    /// <summary>
    /// Set when the countdown reaches zero, so closing can be postponed until any running merge
    /// finishes.
    /// </summary>
    private bool waitingForClose = false;
 
    private bool isMerging = false;

    private RentButtonType rentFromWhere;
 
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
        // Wired in Awake rather than OnEnable, so re-enabling the object does not add the handler
        // twice.
        OnTimerComplete += ThrowOutIfPossibleAndSet;
    }
 
    private void OnEnable()
    {
        GameEventManager.Instance.Subscribe(EventTypes.DEAL, OnSlotSave);
        GameEventManager.Instance.Subscribe(EventTypes.TRANSFER_COMPLETE, OnSlotSave);
        GameEventManager.Instance.Subscribe(EventTypes.HAS_MERGEABLE_SLOT, OnSlotSave);
        // The two areas follow the serialized state at enable time; after that, ChangeState keeps
        // them in step.
        BuyArea.gameObject.SetActive(RentableState == RentableSlotState.Buy);
        OpenedArea.gameObject.SetActive(RentableState == RentableSlotState.Opened);
        if (CheckRentableSlotState(RentableSlotState.Buy))
        {
            GetComponentInParent<SlotController>().ShowAvailableRentableSlotEvent?.Invoke();
        }
    }
 
    private void Start()
    {
        SetIsClickable(true);
    }
 
    private void OnDisable()
    {
        GameEventManager.Instance.UnSubscribe(EventTypes.DEAL, OnSlotSave);
        GameEventManager.Instance.UnSubscribe(EventTypes.TRANSFER_COMPLETE, OnSlotSave);
        GameEventManager.Instance.UnSubscribe(EventTypes.HAS_MERGEABLE_SLOT, OnSlotSave);
        StopSlotsAreAlmostFullSequence();
    }
 
    private void Update()
    {
        // Each frame subtracts the frame time and redraws the text. At or below zero the countdown
        // stops and the close is queued instead of run directly.
        if (hasCloseTimerStart)
        {
            closeTimer -= Time.deltaTime;
            CloseTimerSet(closeTimer);
            if (IsCountDownUnder0())
            {
                hasCloseTimerStart = false;
                waitingForClose = true;
            }
        }
        // Closing is deferred while a merge coroutine is active, so MergeSequence never has coins
        // pulled out from under it mid-sequence.
        if (waitingForClose && !GetIsMerging())
        {
            waitingForClose = false;
            OnTimerComplete?.Invoke();
        }
    }
 
    public void ThrowOutIfPossibleAndSet()
    {
        SlotController slotController = GetComponentInParent<SlotController>();
        isTransferingFromSlotRentableToAnotherSlot = true;
        RaiseRentSlotThrowCoinEvent();
        // The controller is asked once per coin for a target slot. Each coin is reparented and
        // added to the target column first so its laid-out position can be read, then it is
        // snapped back to where it was and tweened to that position over 0.4 s.
        foreach (var coin in GetAllCoinBundles().SelectMany(x => x))
        {
            SlotOpened slotOpened = slotController.OnThrowOutCoinsFromRentSlotIfPossible();
            if (slotOpened == null)
            {
                coin.DestroyYourself();
                continue;
            }
            Vector3 from = coin.transform.position;
            SlotPlacePoint column = slotOpened.GetComponentInParent<SlotSystem>().SlotPlacePoint;
            coin.RemoveFromSlot(false);
            coin.transform.SetParent(column.SlotColumnCoinsParent);
            column.AddObjectToList(coin);
            Vector3 to = coin.transform.position;
            coin.transform.position = from;
            coin.transform.DOMove(to, 0.4f);
        }
        DOVirtual.DelayedCall(0.4f, () => isTransferingFromSlotRentableToAnotherSlot = false);
        // Returning to Buy does not restart the timer; only the Opened branch of ChangeState does.
        ChangeState(RentableSlotState.Buy);
        slotController.SetRentedSlot(null);
        slotController.FetchSaveableSlotsList();
        RaiseRentSlotClosedEvent();
    }
 
    public void IsMergeableSlot(object parameters)
    {
    }
 
    public bool IsMergeableSlot()
    {
        // Requires the Opened state and no empty place point. A single attached coin never counts
        // as mergeable.
        return CheckRentableSlotState(RentableSlotState.Opened) && IsFullAllSlots() && GetAllAttachedCoins().Count != 1;
    }
 
    public void SetIsMerging(bool value)
    {
        isMerging = value;
    }
 
    public bool GetIsMerging()
    {
        return isMerging;
    }
 
    public void Merge(float rewardCoinAmountForMerge, bool IsCombo = false)
    {
        // The guards return when a merge is already running, when there are one or fewer coins,
        // when the object is inactive (a coroutine cannot start on an inactive object), or when no
        // bundle holds more than one coin.
        if (GetIsMerging() || GetAllAttachedCoins().Count <= 1)
            return;
        if (!gameObject.activeInHierarchy || !GetAllCoinBundles().Exists(x => x.Count > 1))
            return;
        // The flag is set before the coroutine starts, so repeated calls in the same frame return
        // at the first guard.
        SetIsMerging(true);
        StartCoroutine(MergeSequence(rewardCoinAmountForMerge, IsCombo));
    }
 
    public IEnumerator MergeSequence(float rewardCoinAmountForMerge, bool IsCombo = false)
    {
        // The spawn index is computed from the bundle before the wait, while the bundle's coins
        // still exist.
        var lastOrderCoinBundle = GetLastOrderCoinBundle();
        int indexSpawnableCoin = CoinManagerOpened.Instance.GetSpawnableCoinIndex(lastOrderCoinBundle);
        yield return new WaitForSeconds(0.5f);
        RaiseMergeEvent(IsCombo ? 1 : 0, lastOrderCoinBundle[0].Index);
        lastOrderCoinBundle.DestroyYourself();
        SpawnCoinsAfterMerge(indexSpawnableCoin, 1);
        yield return new WaitForSeconds(0.5f);
        SetIsMerging(false);
        // HAS_MERGEABLE_SLOT is also subscribed by this object, so raising it leads back into
        // OnSlotSave.
        RaiseIsMergeableEvent();
    }
 
    private void SpawnCoinsAfterMerge(int spawnableCoinIndex, int coinCount)
    {
        Vector3 velocity = Vector3.zero;
        for (int i = 0; i < coinCount; i++)
        {
            SlotPlacePoint lastPoint = GetLastFullSlotPlacePoint();
            // Indexing [0] requires at least one free place point; with none, it throws.
            SlotPlacePoint freeSlotPlacePoint = GetEmptySlotPlacePoints(1)[0];
            CoinScript coin = CoinManagerOpened.Instance.CreateCoin(spawnableCoinIndex);
            coin.coinDataController.wasntSpawnableCoin = spawnableCoinIndex + 1;
            // The new coin joins the bundle of the last full place point if it has the same Index,
            // and otherwise starts the next bundle number. For example, if the last attached coin
            // has Index 3 and BundleCount 2, a spawned Index 3 coin gets 2 and an Index 4 coin
            // gets 3. With no attached coin it gets 0.
            coin.BundleCount = lastPoint == null ? 0 : lastPoint.GetAttachedCoin().Index == coin.Index ? lastPoint.GetAttachedCoin().BundleCount : lastPoint.GetAttachedCoin().BundleCount + 1;
            coin.SetSpawnedCoinInformation(freeSlotPlacePoint.transform.position + Vector3.up, ref velocity, parentSlotSystem, freeSlotPlacePoint, 0.3f);
        }
    }
 
    public RentableSlotState GetRentableSlotState()
    {
        return RentableState;
    }
 
    public bool CheckRentableSlotState(RentableSlotState rentableSlotState)
    {
        return RentableState == rentableSlotState;
    }
 
    private void ChangeStateToOpened()
    {
        // Each entry into Opened resets the countdown to its full length and registers this slot
        // with the controller as the rented one.
        ResetCloseTimer();
        hasCloseTimerStart = true;
        GetComponentInParent<SlotController>().SetRentedSlot(this);
    }
 
    public void ChangeState(RentableSlotState rentableSlotState)
    {
        RentableState = rentableSlotState;
        BuyArea.gameObject.SetActive(rentableSlotState == RentableSlotState.Buy);
        OpenedArea.gameObject.SetActive(rentableSlotState == RentableSlotState.Opened);
        // Calling with Opened while already Opened still restarts the timer.
        if (rentableSlotState == RentableSlotState.Opened)
        {
            ChangeStateToOpened();
        }
    }
 
    private bool HasAnyCoinInSlotPlacePoints()
    {
        return slots.Exists(x => x.IsFull());
    }
 
    public bool IsEmptyAllSlots()
    {
        return !HasAnyCoinInSlotPlacePoints();
    }
 
    public bool IsFullAllSlots()
    {
        return GetEmptySlotPlacePointCount() == 0;
    }
 
    public List<SlotPlacePoint> GetEmptySlotPlacePoints(int count, bool isReverse = false)
    {
        // Works on a copy, so reversing never reorders the serialized list.
        List<SlotPlacePoint> slots = new List<SlotPlacePoint>(this.slots);
 
        if(isReverse)
        {
            slots.Reverse();
        }
 
        List<SlotPlacePoint> list = new List<SlotPlacePoint>();
 
        // Collects free points in list order until count is reached. For example, with [full,
        // empty, empty] and count 1, it returns the second point; with isReverse, it returns the
        // third. A count of 0 yields an empty list.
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
        return GetEmptySlotPlacePoints().Count;
    }
 
    public int GetSlotPlacePointsCount()
    {
        return slots.Count;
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
        return slots;
    }
 
    public SlotPlacePoint GetLastFullSlotPlacePoint()
    {
        // "Last" here means last in list order, which is the order bundles and attached coins are
        // read in.
        return slots.FindLast(x => x.IsFull());
    }
 
    public SlotPlacePoint GetAvailableSlotPlacePoint(bool reverse = false)
    {
        // Throws when no place point is free, because [0] is read from an empty list.
        return GetEmptySlotPlacePoints(1, reverse)[0];
    }
 
    public List<CoinScript> GetAllAttachedCoins()
    {
        return slots.FindAll(x => x.IsFull()).Select(x => x.GetAttachedCoin()).ToList();
    }
 
    public List<PlacedCoinsOnSlot> GetAllCoinBundleInfos()
    {
        return slots.FindAll(x => x.IsFull()).Select(x => new PlacedCoinsOnSlot(x.GetAttachedCoin(), x)).ToList();
    }
 
    public SlotCoinInfo GetOpenedSlotInfo()
    {
        return parentSlotSystem.CoinOpenedSlot.GetOpenedSlotInfo();
    }
 
    public void DestroyAllAttachedCoins()
    {
        GetAllAttachedCoins().DestroyYourself();
    }
 
    public void SetInitialSlotOpenPrice(float value)
    {
        SlotOpenPrice = value;
    }
 
    public void SetSlotCurrentPrice(float value)
    {
        CurrentSlotOpenPrice = value;
        SetPriceText(value);
    }
 
    private void SetPriceText(float value)
    {
    }
 
    public int GetCurrentSlotPrice()
    {
        // The cast truncates, so a price of 12.9 returns 12.
        return (int)CurrentSlotOpenPrice;
    }
 
    public int GetSlotOpenPrice()
    {
        return (int)SlotOpenPrice;
    }
 
    public List<CoinScript> GetLastOrderCoinBundle()
    {
        // Only bundles with more than one coin are candidates, and the one with the highest bundle
        // number wins. With no such bundle, the index is -1 and this throws, so callers check
        // first.
        var mergeableBundles = GetAllCoinBundles().FindAll(x => x.Count > 1);
        return mergeableBundles[mergeableBundles.Count - 1];
    }
 
    public List<CoinScript> GetLastOrderCoinBundleIfHiddenCoins()
    {
        var mergeableBundles = GetAllCoinBundles().FindAll(x => x.Count > 1);
        var unionList = new List<CoinScript>();
        mergeableBundles.ForEach(x => unionList.AddRange(x));
        if (unionList.FindAll(x => x.GetIsClickable() == false).Count > 0)
        {
            unionList.DestroyYourself();
            return GetLastOrderCoinBundleIfHiddenCoins();
        }
        return mergeableBundles[mergeableBundles.Count - 1];
    }
 
    public List<List<CoinScript>> GetAllCoinBundles()
    {
        // The list index equals the bundle number. Numbers missing among the coins give empty
        // lists, so coins with BundleCount 0, 0 and 2 yield [[a, b], [], [c]].
        List<List<CoinScript>> elements = new List<List<CoinScript>>();
        List<CoinScript> coinScripts = GetAllAttachedCoins();
        // With no coins, -1 makes the loop run zero times and an empty list is returned.
        int bundleCount = coinScripts.Count == 0 ? -1 : coinScripts.Max(x => x.BundleCount);
        for (int i = 0; i <= bundleCount; i++)
        {
            elements.Add(coinScripts.FindAll(x => x.BundleCount == i));
        }
        return elements;
    }
 
    public List<CoinScript> GetCoinBundleByGuid(string guid)
    {
        // The Count check skips the empty gap lists before reading their first coin.
        return GetAllCoinBundles().Find(x => x.Count != 0 && x[0].Guid == guid);
    }
 
    public List<CoinScript> GetAllHiddenCoins()
    {
        return GetAllAttachedCoins().FindAll(x => x.GetIsClickable() == false);
    }
 
    public void RaiseLastBundleCoinsPositions()
    {
        foreach (var coin in GetLastOrderCoinBundle())
        {
            coin.SetShadowObject(0.5f);
            coin.MovePosition(new Vector3(0f, 0.5f, 0f), 0.2f, Ease.OutSine);
        }
    }
 
    public void ResetLastBundleCoinsPositions(float waitForDelay)
    {
        // Lowers every attached coin, not only the raised last bundle, with its move and shadow
        // delayed by waitForDelay.
        foreach (var coin in GetAllAttachedCoins())
        {
            coin.MovePosition(Vector3.zero, 0.3f, 0.3f + waitForDelay);
            coin.SetShadowObject(0.5f, waitForDelay + 0.1f);
        }
    }
 
    /// <summary>
    /// After 0.5 s, activates and reveals the coins of the highest-numbered bundle that has more
    /// than one coin, and does nothing if there is none.
    /// </summary>
    public IEnumerator CheckHiddenCoins()
    {
        yield return new WaitForSeconds(0.5f);
        var mergeableBundle = GetAllCoinBundles().FindAll(x => x.Count > 1);
        if (mergeableBundle.Count == 0)
            yield break;
        mergeableBundle[mergeableBundle.Count - 1].ForEach(x => x.SetActive(true));
        mergeableBundle[mergeableBundle.Count - 1].ForEach(x => x.ShowVisibleCoin());
    }
 
    private void ResetCloseTimer()
    {
        // The global value is multiplied by 60 to get seconds.
        closeTimer = GlobalVariables.RentSlotCloseTimerInitialValue * 60f;
        CloseTimerSet(closeTimer);
    }
 
    private void CloseTimerSet(float timer)
    {
        // Ceiling keeps 0.2 s left shown as 0:01 rather than 0:00, and the clamp hides negatives.
        // For example, 125 s is shown as "2:05".
        int seconds = Mathf.Max(0, Mathf.CeilToInt(timer));
        CloseTimerText.text = $"{seconds / 60}:{seconds % 60:00}";
    }
 
    private bool IsCountDownUnder0()
    {
        return closeTimer <= 0f;
    }
 
    private void RaiseIsMergeableEvent()
    {
        GameEventManager.Instance.Raise(new HasMergeableSlotParemeters { IsMergeable = IsMergeableSlot(), SlotType = SlotType.SlotRentable, SlotIndex = SlotIndex }, EventTypes.HAS_MERGEABLE_SLOT);
    }
 
    private void RaiseMergeEvent(int IsCombo, int coinIndex)
    {
        parentSlotSystem.RaiseAlertMoneyTybeLabelEvent(IsCombo == 1 ? UtilsMethod.MoneyEfectType.Combo : UtilsMethod.MoneyEfectType.Mergeable);
        parentSlotSystem.RaiseComboMergeEvent(IsCombo);
        VibrationController.Instance.SelectionHaptic();
        // Pays three times the money value for the coin one index above the merged coin, and the
        // bonus event below reports the same factor of 3.
        UtilsMethod.GiveMoney(UtilsMethod.ExtendedSeq.CalculateMoneyForCoin(coinIndex + 1) * 3);
        parentSlotSystem.RaiseShowMoneyForMergeBonusEvent(3);
    }
 
    private void RaiseRentSlotOpenedEvent(bool rvAdWatched = true)
    {
        GameEventManager.Instance.Raise(new RentSlotOpenedEventParameters { RentSlotIndex = SlotIndex, IsRewardedAdWatched = rvAdWatched, RentFromWhere = rentFromWhere }, EventTypes.RENT_SLOT_OPENED);
    }
 
    private void RaiseRentSlotClosedEvent()
    {
        GameEventManager.Instance.Raise(new RentSlotClosedEventParameters { RentSlotIndex = SlotIndex }, EventTypes.RENT_SLOT_CLOSED);
    }
 
    private void RaiseRentSlotThrowCoinEvent()
    {
        GameEventManager.Instance.Raise(new RentSlotThrowCoinEventParameters { RentSlotIndex = SlotIndex }, EventTypes.RENT_SLOT_THROWN);
    }
 
    public void PlayMergeableParticle()
    {
        OnMergeable?.Invoke();
    }
 
    public void StopMergeableParticle()
    {
        OnNotMergeable?.Invoke();
    }
 
    public void PlaySlotsAreAlmostFullSequence()
    {
        // The previous tween is killed first so infinite punch loops never stack. OnDisable stops
        // the loop as well.
        slotsAreAlmostFullTween?.Kill();
        slotsAreAlmostFullTween = OpenedArea.DOPunchScale(Vector3.one * 0.1f, 0.5f).SetLoops(-1);
    }
 
    public void StopSlotsAreAlmostFullSequence()
    {
        slotsAreAlmostFullTween?.Kill();
        slotsAreAlmostFullTween = null;
    }
 
    public override bool GetIsClickable()
    {
        return IsClickable;
    }
 
    public override void SetIsClickable(bool value)
    {
        IsClickable = value;
    }
 
    public override void ClickOnSlot()
    {
        base.ClickOnSlot();
        // Only an Opened slot is passed to the transfer controller; in Buy state, only the base
        // click handling runs.
        if (CheckRentableSlotState(RentableSlotState.Opened))
            TransferController.Instance.SelectSlot(this);
        Extensions.Log("Rentable ClickOnSlot");
    }
 
    public override void OnSlotSave()
    {
        base.OnSlotSave();
        OnSlotSaveAction?.Invoke();
    }

    /// <summary>
    /// Adapter with the event-callback signature; the parameters are ignored.
    /// </summary>
    private void OnSlotSave(object parameters)
    {
        OnSlotSave();
    }
 
    public void SlideAllCoinsToBack()
    {
        GetAllCoinBundles().ForEach(coinBundle =>
        {
            // Only single-coin bundles get the punch. Empty gap bundles and multi-coin bundles are
            // left alone.
            if (coinBundle.Count == 1)
            {
                coinBundle[0].transform.DOPunchScale(Vector3.one, 0.2f, 0, 5);
            }
        });
    }
 
    public void OnRewardCompleteEventHandler(RentButtonType rentButtonType, bool rvAdWatched = true)
    {
        // Ignored unless the slot is in Buy, so a repeated reward callback cannot reopen the slot
        // or restart its timer.
        if (!CheckRentableSlotState(RentableSlotState.Buy))
            return;
        // Stored before the state change so that the RENT_SLOT_OPENED event raised afterwards
        // carries the button type.
        rentFromWhere = rentButtonType;
        ChangeState(RentableSlotState.Opened);
        OnSlotSave();
        RaiseRentSlotOpenedEvent(rvAdWatched);
    }
}
