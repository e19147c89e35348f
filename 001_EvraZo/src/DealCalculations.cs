using System.Collections.Generic;
using UnityEngine;

// The numbers of one deal: the empty points of the opened and rented slots, how many coins the level's deal
// bounds give (the high bound first, the low bound after it) and which slot takes the next coin.
public class DealCalculations
{
    private readonly Dictionary<int, int> reservedPoints = new Dictionary<int, int>();

    private List<SlotSystem> GetOpenedSlots()
    {
        return SlotController.Instance.SlotSystems.FindAll(x => x.GetCoinHolder() != null);
    }

    private int GetFreePointCount(SlotSystem slot)
    {
        reservedPoints.TryGetValue(slot.Index, out int reserved);
        return slot.GetCoinHolder().GetEmptySlotPlacePointCount() - reserved;
    }

    public int GetRemainingEmptySlotCount()
    {
        int count = 0;
        GetOpenedSlots().ForEach(x => count += GetFreePointCount(x));
        return count;
    }

    public int GetSpawnableCoinCount()
    {
        var level = GlobalVariables.CurrentLevelData;
        return Random.Range(level.GetMinHighBoundForDealSystem(), level.GetMaxHighBoundForDealSystem() + 1);
    }

    public int GetReSpawnableCoinCount()
    {
        var level = GlobalVariables.CurrentLevelData;
        return Random.Range(level.GetMinLowBoundForDealSystem(), level.GetMaxLowBoundForDealSystem() + 1);
    }

    public void ResetCounts()
    {
        reservedPoints.Clear();
        CalculatedCoinList.Instance.CalculatedCoinsInfos.ForEach(x => x.CoinCount = 0);
    }

    // A random opened slot with a free point; the point is kept for the coin on its way.
    public int GetRandomAvailableSlotIndex(int minFreePoints)
    {
        var slots = GetOpenedSlots().FindAll(x => GetFreePointCount(x) > minFreePoints);
        if (slots.Count == 0)
            return -1;
        var slot = slots[Random.Range(0, slots.Count)];
        reservedPoints.TryGetValue(slot.Index, out int reserved);
        reservedPoints[slot.Index] = reserved + 1;
        return slot.Index;
    }
}
