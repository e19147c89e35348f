/*
 * Base behaviour for a grid slot: it holds the slot index, a clickable flag and the x/y grid
 * coordinates. It also has empty virtual click and save hooks that subclasses override.
 */
using UnityEngine;

public class SlotBase : MonoBehaviour,ISlotSave,IClickSlot
{
    [SerializeField] public int SlotIndex;
    public bool IsMergeable;
    /// <summary>
    /// A new bundle is built on every read, and only when this instance also implements
    /// IPointsInSlot; otherwise the value is null.
    /// </summary>
    public CoinBundle _coinBundle => this is IPointsInSlot points ? new CoinBundle(points) : null;
    [SerializeField] protected bool IsClickable;
    
    [Header("Index Values")]
    [SerializeField] private int y;
    [SerializeField] private int x;

    protected void Start() {}
    
    public void SetSlotSystemIndex(int SlotIndex)
    {
        this.SlotIndex = SlotIndex;
    }
    
    public virtual void OnSlotSave() {}
    
    public virtual void ClickOnSlot() {}

    public virtual bool GetIsClickable()
    {
        return IsClickable;
    }

    public virtual void SetIsClickable(bool value)
    {
        IsClickable = value;
    }

    /// <summary>
    /// Each call returns a new array ordered x then y.
    /// </summary>
    public int[] GetGridIndex()
    {
        return new[] { x, y };
    }

    public virtual int GetClickedSlotIndex()
    {
        return SlotIndex;
    }
}
