/*
 * Pulses its object's scale like a circular wave while enabled: up to 1.2 times its own scale and
 * back, looping, stopped and reset when disabled.
 */
using DG.Tweening;
using UnityEngine;

public class CircularWaweDecorator : MonoBehaviour
{
    private DG.Tweening.Tween circularWaveTween;
    private float localScale;

    private void Awake()
    {
        localScale = transform.localScale.x;
    }

    private void OnEnable()
    {
        Sequence();
    }

    private void Start()
    {
    }

    private void OnDisable()
    {
        circularWaveTween.Kill();
        transform.localScale = Vector3.one * localScale;
    }


    private void Sequence()
    {
        circularWaveTween = DOTween.Sequence()
            .Append(transform.DOScale(localScale * 1.2f, 0.5f))
            .Append(transform.DOScale(localScale, 0.5f))
            .SetLoops(-1);
    }
}
