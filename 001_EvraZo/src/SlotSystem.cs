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


    private void Awake()
    {

    }

    void Start()
    {

    }

    private void OnEnable()
    {

    }

    public bool IsValidSlotType(params SlotType[] slotTypes)
    {
        return default;
    }

    public void ChangeSlotType(SlotType type, bool playOpenSequence, bool calledFromLoad)
    {

    }

    public void OnRentableSlotTimerCompleteForDisable()
    {

    }

    void SetSlotValuesToCurrentLevelData()
    {

    }

    void ChangeCurrentActiveSlot(SlotBase slotBase)
    {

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
    public bool IsMergeable()
    {
        return default;
    }
    public bool MergeIfMergeable(float rewardCoinAmountForMerge,bool IsCombo = false,bool canMerge = true)
    {
        return default;
    }
    private void Merge(float rewardCoinAmountForMerge,bool IsCombo = false)
    {

    }
    public void HalveThePriceOfClosedSlot()
    {

    }
    public void DecreaseSlotPriceToCurrentMoneyAmount()
    {

    }
    public void SetNormalPriceToClosedSlot()
    {

    }

    public float GetSlotOpenPrice()
    {
        return default;
    }
    public float GetSlotCurrentPrice()
    {
        return default;
    }

    private void SetAttachedCoinOfferWithRewardedAd(CoinOfferWithRewardedAd coinOfferWithRewardedAd)
    {

    }
    public CoinOfferWithRewardedAd GetCoinOfferWithRewardedAd()
    {
        return attachedCoinOfferWithRewardedAd;
    }
    public bool GetIsOfferActive()
    {
        return IsOfferActive;
    }
    private void RaiseSlotOpenActivatedEvent()
    {

    }
    private void RaiseSlotLockedActivateEvent()
    {

    }
    private void RaiseSlotLockedEvent()
    {

    }
    private void RaiseRentSlotOpenedEvent()
    {

    }
}
