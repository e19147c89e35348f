/*
 * A base class for coroutines that deal coins into a slot (the kinds of spawn animation are in
 * SpawnDecoratorType).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public abstract class SpawnWithDealCoinBase
{
    public abstract IEnumerator SpawnCoinWithDeal(SlotSystem availableSlot, int spawnableCoinCount, CoinInfo spawnableCoinInfo);
}
