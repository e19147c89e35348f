/*
 * Records a coin move's source and destination slots, the coin index and how many coins moved.
 */
using UnityEngine;

public class TransferCompletedParameters
{
    public int fromSlotIndex;
    public int toSlotIndex;
    public int coinIndex;
    public int coinCount;
}
