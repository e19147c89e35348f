using UnityEngine;

public class SlotBase : MonoBehaviour,ISlotSave,IClickSlot
{
    [SerializeField] public int SlotIndex;
    public bool IsMergeable;
    [SerializeField] protected bool IsClickable;
    
    [Header("Index Values")]
    [SerializeField] private int y;
    [SerializeField] private int x;

    protected void Start() {}
    
    public void SetSlotSystemIndex(int SlotIndex) {}
    
    public virtual void OnSlotSave() {}
    
    public virtual void ClickOnSlot() {}

    public virtual bool GetIsClickable()
    {
        return default;
    }

    public virtual void SetIsClickable(bool value) {}

    public int[] GetGridIndex()
    {
        return default;
    }

    public virtual int GetClickedSlotIndex()
    {
        return default;
    }
}
