/*
 * Carries the index of the slot the event refers to.
 */
using UnityEngine;

public class SlotLockedActivateEventParameters
{
    public int SlotIndex;
}
