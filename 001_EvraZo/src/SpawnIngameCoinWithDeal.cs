/*
 * Spawns deal coins as in-game coins through the spawn manager, with the same index plus one and a
 * fresh GUID per call as the hidden variant.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class SpawnIngameCoinWithDeal : SpawnWithDealCoinBase
{
    public override IEnumerator SpawnCoinWithDeal(SlotSystem availableSlot, int spawnableCoinCount, CoinInfo spawnableCoinInfo)
    {
        yield return SpawnManager.Instance.COR_Spawn(availableSlot, CoinUsageType.InGameCoin, CoinSpawnReason.ByDeal,
            spawnableCoinInfo.Index + 1, spawnableCoinCount, false, Guid.NewGuid().ToString());
    }
}
