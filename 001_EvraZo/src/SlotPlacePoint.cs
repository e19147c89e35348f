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

    public void DestroyCoinForMerge()
    {

    }
    public void DestroyThisOldCoin(int destroyOrder)
    {

    }
}
