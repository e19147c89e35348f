using DG.Tweening;
using TMPro;
using UnityEngine;

public class MoneyIndicatorInWorld : MergeRewardIndicatorBase
{
	private Vector3 initialLocalPosition;
	private Vector3 initialLocalScale;
	private Tween indicatorTween;
	private void Awake() { }
	private void Start()
	{
		initialLocalPosition = transform.localPosition;
		initialLocalScale = transform.localScale;
		SetIndicatorText(GetCurrentIndicationValue());
	}
	private void OnDestroy()
	{
		indicatorTween.Kill();
	}
	protected override void PlayIndicateTween()
	{
		indicatorTween.Kill();
		transform.localPosition = initialLocalPosition;
		transform.localScale = initialLocalScale;
		Sequence sequence = DOTween.Sequence();
		transform.GetComponent<TextMeshPro>().text = "+" + EffectIndicationValue + "$ M";
		sequence.Append(transform.DOPunchScale(Vector3.one / 4.5f, delay: 0f, duration: 0.4f));
		sequence.Join(transform.DOPunchPosition(new Vector3(0, 50, 0), delay: 0f, duration: 0.5f));
		indicatorTween = sequence;
	}
	protected override void SetIndicatorText(float value)
	{
		transform.GetComponent<TextMeshPro>().text = "<size=80>" + value + "</size>";
	}
}
