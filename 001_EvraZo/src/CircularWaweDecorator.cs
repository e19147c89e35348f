/*
 * Declares CircularWaweDecorator, a component holding a DOTween tween reference and a float scale
 * value.
 */
using UnityEngine;

public class CircularWaweDecorator : MonoBehaviour
{
    private DG.Tweening.Tween circularWaveTween;
    private float localScale;

    private void Awake()
    {
    }

    private void OnEnable()
    {
    }

    private void Start()
    {
    }

    private void OnDisable()
    {
    }


    private void Sequence()
    {
    }
}
