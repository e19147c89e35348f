/*
 * A flying skip-it coupon icon: spreads from where it was spawned, flies to its counter and is gone on arrival.
 */
using DG.Tweening;
using UnityEngine;

public class ConsumableCouponVirtual : ConsumableVirtualBase
{
    public override void MoveTo(Vector3 spreadPosition, Transform targetTransform, float delay)
    {
        moveTween = DOTween.Sequence()
            .Append(transform.DOLocalMove(spreadPosition, delay))
            .Append(transform.DOMove(targetTransform.position, 0.5f))
            .OnComplete(() => Destroy(gameObject));
    }
}
