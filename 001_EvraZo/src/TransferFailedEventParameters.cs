/*
 * Records only the source and destination slot indexes of a failed move.
 */
using UnityEngine;

public class TransferFailedEventParameters
{
    public int fromSlotIndex;
    public int toSlotIndex;
}
