/*
 * Locked slot that shows its price, restyles itself by whether the player's money covers that
 * price, and opens when clicked with enough money. On enable it subscribes to MoneyManager's check
 * event and runs one check at once. A successful click blocks further clicks, deducts the price,
 * plays the open animation, raises SLOT_OPENED and asks the parent SlotSystem to change the slot
 * type. It then re-broadcasts the check so every subscribed locked slot refreshes against the
 * lower balance.
 */
using UnityEngine;
using TMPro;
using System.Globalization;
using DG.Tweening;
using UnityEngine.Events;

public class SlotLocked : SlotBase
{
    [SerializeField] private SlotLockedDecorator slotLockedDecorator;
    [SerializeField] public LockedSlotState LockedSlotState;
    public UnityAction OnSlotSaveAction;
    
    [SerializeField,Space(10)] private SpriteRenderer SlotLockedSpriteRenderer;
    
    [SerializeField] private SpriteRenderer CoinIcon;
    [SerializeField] private TextMeshPro PriceText;
    [SerializeField,Space(10)] private float SlotOpenPrice;
    
    [SerializeField] private float CurrentSlotOpenPrice;
    
    [SerializeField,Space(10)] private Color HasAmountMoneyToOpenColor;
    [SerializeField] private Sprite HasAmountMoneyNormalSprite;
    
    [SerializeField,Space(10)] private Color HasNotAmountMoneyToOpenColor;
    [SerializeField] private Sprite HasNotAmountMoneyFlatSprite;
    
    [Space(10)] public TutorialHandParent3D TutorialHandParent;
    
    [Space(10)] public UnityAction OnPlayOpenableSequence;
    public UnityAction OnPlayNotOpenableSequence;
    public UnityAction OnPlayOpenSequence;
    public UnityAction OnPlayNotEnoughMoneySequence;

    private Tween tutorialHandTween;
    
    public UnityAction OnCheckAndFetchLockedSlotOpenableIndicators;
    /// <summary>
    /// Awake runs before OnEnable, so the decorator handlers are attached before the first check
    /// fires them. If slotLockedDecorator is unassigned, these lines throw.
    /// </summary>
    private void Awake()
    {
        OnPlayOpenableSequence += slotLockedDecorator.OnPlayOpenableSequence;
        OnPlayNotOpenableSequence += slotLockedDecorator.OnPlayNotOpenableSequence;
        OnPlayOpenSequence += slotLockedDecorator.OnPlayOpenSequence;
        OnPlayNotEnoughMoneySequence += slotLockedDecorator.OnPlayNotEnoughMoneySequence;
    }
    
    private void Start() {}
    
    private void OnEnable()
    {
        MoneyManager.Instance.CheckAndFetchLockedSlotOpenableIndicators.AddListener(OnFetchAndCheckOpenableSlot);
        // Re-enabling re-arms clicking that a successful ClickOnSlot turned off.
        SetIsClickable(true);
        OnFetchAndCheckOpenableSlot();
    }
    private void OnDisable()
    {
        // This mirrors OnEnable so a disabled slot stops reacting to checks, and a pending
        // tutorial-hand call cannot fire on it later.
        MoneyManager.Instance.CheckAndFetchLockedSlotOpenableIndicators.RemoveListener(OnFetchAndCheckOpenableSlot);
        tutorialHandTween?.Kill();
    }

    public void SetInitialSlotOpenPrice(float value)
    {
        SlotOpenPrice = value;
    }

    /// <summary>
    /// Checks and clicks use CurrentSlotOpenPrice; SlotOpenPrice is only stored and returned by
    /// GetSlotOpenPrice.
    /// </summary>
    public void SetSlotCurrentPrice(float value)
    {
        CurrentSlotOpenPrice = value;
        SetPriceText(value);
    }

    private void SetPriceText(float value)
    {
        PriceText.text = value.ToString(CultureInfo.CurrentCulture);
    }

    public int GetCurrentSlotPrice()
    {
        // The cast truncates, so 149.9 becomes 149.
        return (int)CurrentSlotOpenPrice;
    }

    public int GetSlotOpenPrice()
    {
        return (int)SlotOpenPrice;
    }

    private bool CheckHasAmountMoneyToOpenSlot()
    {
        // An equal balance counts as enough: with money 100 and price 100 the slot is openable.
        return GlobalVariables.GameData.UserMoneyAmount >= CurrentSlotOpenPrice;
    }

    public void TutorialHandActivation(bool value, float delayTime)
    {
        // The previous delayed call is killed, so only the latest call's value and delay take
        // effect.
        tutorialHandTween?.Kill();
        tutorialHandTween = DOVirtual.DelayedCall(delayTime, () => TutorialHandParent.SetActiveTutorialHand(value));
    }

    
    public void PlayOpenSequence()
    {
        OnPlayOpenSequence?.Invoke();
    }

    public void PlayNotEnoughMoneySequence()
    {
        OnPlayNotEnoughMoneySequence?.Invoke();
    }
    
    private void SetOpenableVisuals()
    {
        LockedSlotState = LockedSlotState.HaveEnoughMoneyToOpen;
        SlotLockedSpriteRenderer.sprite = HasAmountMoneyNormalSprite;
        SlotLockedSpriteRenderer.color = HasAmountMoneyToOpenColor;
        OnPlayOpenableSequence?.Invoke();
    }

    private void SetNotOpenableVisuals()
    {
        LockedSlotState = LockedSlotState.HaveNotEnoughMoneyToOpen;
        SlotLockedSpriteRenderer.sprite = HasNotAmountMoneyFlatSprite;
        SlotLockedSpriteRenderer.color = HasNotAmountMoneyToOpenColor;
        OnPlayNotOpenableSequence?.Invoke();
    }
    
    private void RaiseSlotOpenedEvent()
    {
        GameEventManager.Instance.Raise(new SlotOpenedEventParameters { SlotIndex = SlotIndex }, EventTypes.SLOT_OPENED);
    }
    
    private void OnFetchAndCheckOpenableSlot()
    {
        if (CheckHasAmountMoneyToOpenSlot()) SetOpenableVisuals();
        else SetNotOpenableVisuals();
        // This fires after LockedSlotState and the visuals are set, so subscribers see the updated
        // state.
        OnCheckAndFetchLockedSlotOpenableIndicators?.Invoke();
    }
    
    #region Overrided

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
        // This guard stops a second open while the slot is already opening.
        if (!GetIsClickable()) return;
        if (CheckHasAmountMoneyToOpenSlot())
        {
            SetIsClickable(false);
            // The price is passed as a negative amount to subtract it from the balance.
            MoneyManager.Instance.ChangeMoneyAmount(-CurrentSlotOpenPrice);
            PlayOpenSequence();
            RaiseSlotOpenedEvent();
            // A SlotSystem must exist on this object or one of its parents.
            GetComponentInParent<SlotSystem>().ChangeSlotType(SlotType.SlotOpened, true, false);
            // Other locked slots recheck affordability after the deduction.
            MoneyManager.Instance.CheckAndFetchLockedSlotOpenableIndicators.Invoke();
        }
        else
        {
            PlayNotEnoughMoneySequence();
        }
    }
    
    public override void OnSlotSave()
    {
        OnSlotSaveAction?.Invoke();
    }
    
    #endregion
}
