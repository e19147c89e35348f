/*
 * Slot variant whose click does nothing and whose save only invokes any OnSlotSaveAction
 * subscribers.
 */
using UnityEngine;
using UnityEngine.Events;

public class SlotInactive : SlotBase
{
    public UnityAction OnSlotSaveAction;
    private void Awake() {}

    private void Start() {}
    
    public override bool GetIsClickable()
    {
        return IsClickable;
    }

    public override void SetIsClickable(bool value)
    {
        IsClickable = value;
    }

    public override void ClickOnSlot() {}
    public override void OnSlotSave()
    {
        OnSlotSaveAction?.Invoke();
    }
}
