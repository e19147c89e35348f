/*
 * Identifies the opened slot by its index only.
 */
using UnityEngine;

public class SlotOpenedEventParameters
{
    public int SlotIndex;
}
