/*
 * Represents one coin position inside a slot. It holds one regular attached coin and, separately,
 * a frozen-offer coin; IsPointUsed and IsFull look only at the regular coin. AddObjectToList puts
 * a coin into the first available point of the parent slot system's active holder, which is not
 * necessarily this point, and derives the coin's bundle number from the last filled point.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;

public class SlotPlacePoint : MonoBehaviour
{
    [SerializeField] private CoinScript attachedCoin;
    [SerializeField] private CoinScript attachedFrozenOfferCoin;

    public void SetAttachedCoin(CoinScript attachedCoin)
    {
        this.attachedCoin = attachedCoin;
    }
    public void SetAttachedFrozenOfferCoin(CoinScript attachedCoin)
    {
        this.attachedFrozenOfferCoin = attachedCoin;
    }

    public CoinScript GetAttachedCoin()
    {
        return attachedCoin;
    }
    public CoinScript GetFrozenOfferCoin()
    {
        return attachedFrozenOfferCoin;
    }

    public Transform SlotColumnCoinsParent;
    public List<CoinScript> NotInitializedCoins = new List<CoinScript>();

    /// <summary>
    /// The frozen-offer coin does not make the point count as used.
    /// </summary>
    public bool IsPointUsed => attachedCoin != null;
    public CoinScript AttachedObject => attachedCoin;

    public bool IsFull()
    {
        return IsPointUsed;
    }

    public void SetVisiblePoint(bool value)
    {
        if (attachedCoin != null) attachedCoin.gameObject.SetActive(value);
    }

    public void PullFromSlot(bool setParentNull)
    {
        // The transform is detached only when asked; the reference is cleared either way.
        if (setParentNull && attachedCoin != null) attachedCoin.transform.SetParent(null);
        attachedCoin = null;
    }

    public void DeleteAttachedItem()
    {
        // Clears the reference only; the coin's GameObject is left as it is.
        attachedCoin = null;
    }

    public void AddObjectToList(CoinScript coin)
    {
        // The cast throws if the active state does not implement IPointsInSlot, so this must run
        // only while the slot holds coins.
        var coinHolder = (IPointsInSlot)GetComponentInParent<SlotSystem>().GetCurrentActiveSlot();
        var point = coinHolder.GetAvailableSlotPlacePoint();
        var lastPoint = coinHolder.GetLastFullSlotPlacePoint();
        coin.SetAllValuesOfCoin(coin.coinUsageType, coin.coinDataController.wasntSpawnableCoin);
        coin.SetGuiid(coin.coinDataController.guiid);
        // Coins of the same Index share a bundle number, and a new Index starts the next one. No
        // filled point gives 0; a last coin with the same Index and BundleCount 2 gives 2; a
        // different Index gives 3.
        coin.BundleCount = lastPoint == null ? 0 : lastPoint.GetAttachedCoin().Index == coin.Index ? lastPoint.GetAttachedCoin().BundleCount : lastPoint.GetAttachedCoin().BundleCount + 1;
        point.SetAttachedCoin(coin);
        coin.SetMemberOfSlotPlacePoint(point);
        coin.SpawnTransform = point.transform;
        coin.transform.position = point.transform.position;
    }

    public void DestroyCoinForMerge()
    {
        if (attachedCoin != null) attachedCoin.DestroyYourself();
    }
    public void DestroyThisOldCoin(int destroyOrder)
    {
        if (attachedCoin != null) attachedCoin.DestroySequence(destroyOrder);
    }
}
