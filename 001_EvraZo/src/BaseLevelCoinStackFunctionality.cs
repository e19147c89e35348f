using System.Collections.Generic;
using System.Linq;
using UnityEngine;

// Which coins of a stack move and where they land, and the hidden coins a move uncovers.
public class BaseLevelCoinStackFunctionality
{
    private static readonly BaseLevelCoinStackFunctionality instance = new BaseLevelCoinStackFunctionality();
    public static BaseLevelCoinStackFunctionality Instance { get { return instance; } }

    // The top run, as much of it as the target's free points hold, onto the target's first free points.
    public void SetSelectedCoinBundleAndPoints(CoinBundle bundle, SlotBase to, out List<CoinScript> coins, out List<SlotPlacePoint> points)
    {
        points = ((IPointsInSlot)to).GetEmptySlotPlacePoints();
        var run = bundle.GetTopRun();
        coins = run.Skip(Mathf.Max(0, run.Count - points.Count)).ToList();
        points = points.Take(coins.Count).ToList();
    }

    // The coins left under a moved run are put down and shaded again.
    public void ControlAlphaValuesOfDownBundlers(CoinBundle bundle, SlotBase to)
    {
        bundle.StackedCoins.ForEach(x => x.SetShadowObject(0.5f));
    }

    // The moved coins plus the hidden run they leave on top.
    public float CalculateHiddenCoinCountModel(CoinBundle bundle, List<CoinScript> movedCoins)
    {
        return movedCoins.Count + GetTopHiddenRun(bundle.StackedCoins).Count;
    }

    public void CreateNewCoinLevels(Vector3 position, SlotBase from, float firstLevel, float lastLevel)
    {
        CreateNewCoinLevels(position, from, firstLevel, lastLevel, 0f);
    }

    // Shows as many of the hidden coins left on top as the levels name.
    public void CreateNewCoinLevels(Vector3 position, SlotBase from, float firstLevel, float lastLevel, float height)
    {
        var hidden = GetTopHiddenRun(((IPointsInSlot)from).GetAllAttachedCoins());
        int count = Mathf.Min(hidden.Count, Mathf.RoundToInt(Mathf.Max(Mathf.Abs(firstLevel), Mathf.Abs(lastLevel))));
        hidden.Skip(hidden.Count - count).ToList().ForEach(x => x.SetHidden(x.Price, false));
    }

    private static List<CoinScript> GetTopHiddenRun(List<CoinScript> coins)
    {
        var run = new List<CoinScript>();
        for (int i = coins.Count - 1; i >= 0 && !coins[i].GetIsClickable() && coins[i].BundleCount == coins[coins.Count - 1].BundleCount; i--)
            run.Insert(0, coins[i]);
        return run;
    }
}
