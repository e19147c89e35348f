/*
 * Picks at random one entry whose CoinCount is at most two from the calculated coin list, or
 * returns null when no entry qualifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public class DealGetSpawnableCoinInfo
{
    public CoinInfo CalculateAndGetSpawnableCoinInfo(int index)
    {
        var spawnableCoinInfoList = new List<CoinInfo>();
        
        // coins that did not play on this level before
        spawnableCoinInfoList.AddRange(CalculatedCoinList.Instance.CalculatedCoinsInfos.
            Where(item => item.CoinCount == 0));
        // Entries with a count of 0 match both filters and are listed twice. For example, entries
        // with counts 0 and 2 give the first one a 2 in 3 chance.
        spawnableCoinInfoList.AddRange(CalculatedCoinList.Instance.CalculatedCoinsInfos.
            Where(item => item.CoinCount <= 2));

        if (spawnableCoinInfoList.Count <= 0)
        {
            return null;
        }

        var value = Random.Range(0, spawnableCoinInfoList.Count);
        
        return spawnableCoinInfoList[value];
    }
}
