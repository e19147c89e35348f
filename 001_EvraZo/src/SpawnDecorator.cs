/*
 * Declares the kinds of spawn animation and a base class for coroutines that deal coins into a
 * slot.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public enum SpawnDecoratorType : byte
{
    ScaleUpAndDown,
    TransitionFromPoint,
}

public abstract class SpawnWithDealCoinBase
{
    public abstract IEnumerator SpawnCoinWithDeal(SlotSystem availableSlot, int spawnableCoinCount, CoinInfo spawnableCoinInfo);
}
