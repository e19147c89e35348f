/*
 * World-space form of the energy indicator. The text goes to this object's TextMeshPro, while
 * position and scale are recorded and punched on the inherited indicatorText's transform.
 */
using LionStudios.Suite.Analytics;
using UnityEngine;
using DG.Tweening;

public class EnergyIndicatorInWorld : MergeRewardIndicatorBase
{
    private Vector3 initialLocalPosition;
    private Vector3 initialLocalScale;
    private Tween indicatorTween;
    
    void Awake()
    {

    }

    void Start()
    {
        initialLocalPosition = indicatorText.transform.localPosition;
        initialLocalScale = indicatorText.transform.localScale;

        SetIndicatorText(GetCurrentIndicationValue());
    }

    private void OnDestroy() {
        indicatorTween.Kill();
    }

    protected override void PlayIndicateTween()
    {

        // Kills the running sequence and returns indicatorText to the pose taken in Start before
        // punching again, so repeated calls start from rest. The text reads +value g/s. It depends
        // on Start having recorded the pose, or zero vectors are applied.
        indicatorTween.Kill();
        indicatorText.transform.localPosition = initialLocalPosition;
        indicatorText.transform.localScale = initialLocalScale;
        Sequence sequence = DOTween.Sequence();
        transform.GetComponent<TMPro.TextMeshPro>().text = "<size=48>+" + (EffectIndicationValue) + "</size>" + " g/s";

        sequence.Append(indicatorText.transform.DOPunchScale(Vector3.one / 4.5f, delay: 0f, duration: 0.4f));
        sequence.Join(indicatorText.transform.DOPunchPosition(new Vector3(0, 50, 0), delay: 0f, duration: 0.5f));

        indicatorTween = sequence;
        }
    protected override void SetIndicatorText(float value)
    {
        transform.GetComponent<TMPro.TextMeshPro>().text = "<size=80>" + value + "</size>";
    }
}
