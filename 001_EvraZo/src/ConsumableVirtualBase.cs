/*
 * Abstract MonoBehaviour whose subclasses implement MoveTo, and which holds a protected DOTween
 * tween.
 */
using DG.Tweening;
using UnityEngine;

public abstract class ConsumableVirtualBase : MonoBehaviour
{
    protected Tween moveTween;

    public abstract void MoveTo(Vector3 spreadPosition, Transform targetTransform, float delay);
}
