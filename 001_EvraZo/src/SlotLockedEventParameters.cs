/*
 * Identifies the locked slot by its index alone.
 */
using UnityEngine;

public class SlotLockedEventParameters
{
    public int SlotIndex;
}
