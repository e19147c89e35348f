/*
 * Spawns deal coins as hidden coins through the spawn manager. The coin number passed is the
 * picked index plus one, and each call gets a fresh GUID.
 */
using System;
using System.Collections;
using UnityEngine;

public class SpawnHiddenCoinWithDeal : SpawnWithDealCoinBase
{
    public override IEnumerator SpawnCoinWithDeal(SlotSystem availableSlot, int spawnableCoinCount, CoinInfo spawnableCoinInfo)
    {
        yield return SpawnManager.Instance.COR_Spawn(availableSlot, CoinUsageType.HiddenCoin, CoinSpawnReason.ByDeal,
            spawnableCoinInfo.Index + 1, spawnableCoinCount, false, Guid.NewGuid().ToString());
        yield break;
    }
}
