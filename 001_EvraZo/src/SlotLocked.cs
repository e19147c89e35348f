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
    private void Awake() {}
    
    private void Start() {}
    
    private void OnEnable() {}
    private void OnDisable() {}

    public void SetInitialSlotOpenPrice(float value) {}

    public void SetSlotCurrentPrice(float value) {}

    private void SetPriceText(float value)
    {
        PriceText.text = value.ToString(CultureInfo.CurrentCulture);
    }

    public int GetCurrentSlotPrice()
    {
        return default;
    }

    public int GetSlotOpenPrice()
    {
        return default;
    }

    private bool CheckHasAmountMoneyToOpenSlot()
    {
        return default;
    }

    public void TutorialHandActivation(bool value, float delayTime) {}

    
    public void PlayOpenSequence() {}

    public void PlayNotEnoughMoneySequence() {}
    
    private void SetOpenableVisuals() {}

    private void SetNotOpenableVisuals() {}
    
    private void RaiseSlotOpenedEvent() {}
    
    private void OnFetchAndCheckOpenableSlot() {}
    
    #region Overrided

    public override bool GetIsClickable()
    {
        return default;
    }

    public override void SetIsClickable(bool value) {}

    public override void ClickOnSlot() {}
    
    public override void OnSlotSave() {}
    
    #endregion
}
