/*
 * Carries one slot index and nothing else.
 */
using UnityEngine;

public class SlotOpenActivateEventParameters
{
    public int SlotIndex;
}
