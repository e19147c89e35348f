using System.Collections.Generic;

// Keeps the slots' mergeable state after coins leave one slot for another.
public class SlotValidityCheckController
{
    private static readonly SlotValidityCheckController instance = new SlotValidityCheckController();
    public static SlotValidityCheckController Instance { get { return instance; } }

    public void CheckAndProcessSlotValidityStateOnDeleteCoins(SlotBase from, SlotBase to, List<CoinScript> coins)
    {
        from.IsMergeable = from is IMerge fromMerge && fromMerge.IsMergeableSlot();
        to.IsMergeable = false;
    }
}
