/*
 * Abstract MonoBehaviour for the flying pickups: set up by MoneyVirtualController, it spreads from
 * its spawn point and flies to its counter; subclasses implement MoveTo with the protected tween.
 */
using DG.Tweening;
using UnityEngine;

public abstract class ConsumableVirtualBase : MonoBehaviour
{
    protected Tween moveTween;
    protected Transform targetTransform;
    protected float spreadDistance = 1f;

    public void SetMovementsSort()
    {
        transform.SetAsLastSibling();
    }

    public void SetTransformPoint(Transform value)
    {
        targetTransform = value;
    }

    public void SetSpreadDistance(float value)
    {
        spreadDistance = value;
    }

    public void ScaleMoneyMovements(Vector3 value)
    {
        transform.localScale = value;
    }

    protected virtual void Start()
    {
        Vector3 spreadPosition = transform.localPosition + new Vector3(Random.Range(-1f, 1f), Random.Range(-1f, 1f), 0f) * spreadDistance;
        MoveTo(spreadPosition, targetTransform, 0.3f);
    }

    public abstract void MoveTo(Vector3 spreadPosition, Transform targetTransform, float delay);

    // The flight every pickup makes: out to its spread point, then to its counter, gone on arrival.
    protected void SpreadAndFlyTo(Vector3 spreadPosition, Transform targetTransform, float delay)
    {
        moveTween = DOTween.Sequence()
            .Append(transform.DOLocalMove(spreadPosition, delay))
            .Append(transform.DOMove(targetTransform.position, 0.5f))
            .OnComplete(() => Destroy(gameObject));
    }
}
