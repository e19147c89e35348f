using System.Collections.Generic;

// A slot's stack of coins as a transfer reads it: the coins on its points, bottom to top.
public class CoinBundle
{
    private readonly IPointsInSlot slot;

    public CoinBundle(IPointsInSlot slot)
    {
        this.slot = slot;
    }

    public List<CoinScript> StackedCoins => slot.GetAllAttachedCoins();

    public int HiddenCoinLevel => slot.GetAllHiddenCoins().Count;

    public int TopCoinLevel => slot.GetAllAttachedCoins().Count;

    // The coins on top that are of one kind and shown: the run a transfer moves.
    public List<CoinScript> GetTopRun()
    {
        var coins = StackedCoins;
        var run = new List<CoinScript>();
        for (int i = coins.Count - 1; i >= 0 && coins[i].GetIsClickable() && coins[i].Index == coins[coins.Count - 1].Index; i--)
            run.Insert(0, coins[i]);
        return run;
    }

    public void RemoveCoins(List<CoinScript> coins)
    {
        coins.ForEach(x => x.RemoveFromSlot(false));
    }

    public void AddCoins(List<CoinScript> coins, CoinMovementType coinMovementType, float duration)
    {
        coins.ForEach(x => x.SetIsMoving(true));
    }
}
