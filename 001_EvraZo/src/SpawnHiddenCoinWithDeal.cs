using System.Collections;
using UnityEngine;

public class SpawnHiddenCoinWithDeal : SpawnWithDealCoinBase
{
    public override IEnumerator SpawnCoinWithDeal(SlotSystem availableSlot, int spawnableCoinCount, CoinInfo spawnableCoinInfo)
    {
        yield break;
    }
}
