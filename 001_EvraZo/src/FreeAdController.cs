/*
 * Drives a free-ad badge. It shows either the rewarded icon or the coupon icon depending on the
 * skip preference, fades in a cooldown ring, and then fills the ring over the cooldown. When the
 * ring is full, or a countdown step drives the fill to zero, it raises OnTimerComplete, fades the
 * ring out and starts counting again. A rewarded ad watched on the icon reveals the hidden coins it
 * stands over and gives the slot its open offer's coins (or the frozen offer's reward); a completed
 * timer removes the offer. DOTween callbacks chain each fade to the next count.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FreeAdController : MonoBehaviour
{
    [SerializeField] private Image timerImage;
    public FreeAdIcon freeAdIcon;
    [SerializeField] private Transform rewardedIcon, skipItCouponIcon;

    [HideInInspector] public SlotOpened belongingSlotItemBase;
    [HideInInspector] public SlotSystem parentSlotSystem;

    /// <summary>
    /// timerInitialValue is the divisor for the fill and the seconds one full sweep takes. timer
    /// holds whole units consumed one per SetTimerVisualValue call.
    /// </summary>
    private float timerInitialValue,timer;
    private bool isCounting;

    /// <summary>
    /// The one running fade, kept so it can be killed before a new fade replaces it or when the
    /// object is disabled.
    /// </summary>
    private Tween disappearTween;
    public UnityAction OnTimerComplete;

    protected void Awake()
    {
        freeAdIcon.OnRewardedCompletedEvent += delegate { gameObject.SetActive(false); GiveClaimedReward(); };
        OnTimerComplete += delegate { gameObject.SetActive(false); belongingSlotItemBase.DeleteVirtualCoinOfferReward(OfferCoinType.Normal, OfferCoinType.Frozen); };
    }

    private void GiveClaimedReward()
    {
        var hiddenCoins = belongingSlotItemBase.GetAllHiddenCoins().FindAll(x => x.GetAttachedFreeAdController() == this);
        hiddenCoins.ForEach(x => x.SetHidden(x.Price, false));
        SlotSystem slotSystem = belongingSlotItemBase.GetComponentInParent<SlotSystem>();
        if (!slotSystem.ExtraCoinOfferController.GetIsCoinOfferActivation())
            return;
        if (slotSystem.OfferedCoinType == OfferCoinType.Frozen)
            belongingSlotItemBase.GiveClaimedCoinRewardFrozen();
        else
            belongingSlotItemBase.GiveClaimedCoinRewardNormal();
    }

    private void OnEnable()
    {
        HandleIcon();
        // The fade-out of a completed count may have set counting on while the badge was hidden.
        isCounting = false;
        timer = Constants.REWARDED_COOLDOWN;
        SetTimerVisualValue();
        timerImage.transform.localEulerAngles = new Vector3(90,0,15);
        // Alpha starts at zero so the 1.5 second fade begins from invisible.
        timerImage.color = new Color(timerImage.color.r, timerImage.color.g, timerImage.color.b,0);
        disappearTween = timerImage.DOColor(new Color(timerImage.color.r, timerImage.color.g, timerImage.color.b, 1), 1.5f).OnComplete(delegate { SetTimerInitialValue(Constants.REWARDED_COOLDOWN); });
    }
    
    protected void Start()
    {
        timerImage.transform.localEulerAngles = new Vector3(90, 0, 15);
    }

    private void Update()
    {
        // While counting, the fill rises by frame time over timerInitialValue, so with a cooldown
        // of 5 a full sweep takes 5 seconds.
        if(isCounting)
            timerImage.fillAmount += Time.deltaTime / timerInitialValue;
        if(isCounting && timerImage.fillAmount >= 1)
            TimerCompleted();
    }

    private void OnDisable()
    {
        // Killing the fade stops its completion callback from restarting the count while the
        // object is disabled.
        disappearTween?.Kill();
        ResetTimerVisualValue();
    }

    public void SetTimerInitialValue(float value)
    {
        timerInitialValue = value;
        SetTimerVisualValue();
        isCounting = true;
    }

    private void SetTimerVisualValue()
    {
        if (timer <= 0) return;

        // Each call consumes one unit and sets the fill to the remaining share. With timer 4 and
        // initial value 5, the fill becomes 3/5 = 0.6.
        timer--;

        timerImage.fillAmount = timer / timerInitialValue;

        if(timerImage.fillAmount <= 0)
            TimerCompleted();
    }

    private void ResetTimerVisualValue()
    {
        isCounting = false;
        timerImage.fillAmount = 1;
    }
    private void TimerCompleted()
    {
        ResetTimerVisualValue();

        OnTimerComplete();

        disappearTween.Kill();
        disappearTween = timerImage.DOColor(new Color(timerImage.color.r, timerImage.color.g, timerImage.color.b, 0), .5f).OnComplete(delegate {
            timerImage.transform.localEulerAngles = new Vector3(90, 0, 15);
            SetTimerInitialValue(Constants.REWARDED_COOLDOWN); });
    }

    public void ShowFreeAdsIcon(Transform hiddenCoin)
    {
        transform.position = hiddenCoin.position;
        // Shown again while up (for another coin or offer), it starts its count anew.
        gameObject.SetActive(false);
        gameObject.SetActive(true);
    }

    public void SetImageRotation(Quaternion rotation)
    {
        timerImage.transform.rotation = rotation;
    }

    public void SetCoverImageActiveStatus(bool value)
    {
        timerImage.gameObject.SetActive(value);
    }

    public void OfferCoinArrived(float delay)
    {
        DOVirtual.DelayedCall(delay, () => gameObject.SetActive(false));
    }

    private void HandleIcon()
    {
        if (rewardedIcon)
            rewardedIcon.gameObject.SetActive(!SkipItController.Instance.IsSkipItActive());

        // The coupon icon must be assigned, while rewardedIcon is optional. The two icons always
        // show opposite states.
        skipItCouponIcon.gameObject.SetActive(SkipItController.Instance.IsSkipItActive());
    }
}
