using DG.Tweening;
using TMPro;
using UnityEngine;

public class MoneyIndicatorInWorld : MergeRewardIndicatorBase
{
	private Vector3 initialLocalPosition;
	private Vector3 initialLocalScale;
	private new DG.Tweening.Tween indicatorTween;
	private void Awake() { }  // 0x2053730
	private void Start()  // 0x20537A0
	{
		initialLocalPosition = transform.localPosition;
		initialLocalScale = transform.localScale;
		SetIndicatorText(GetCurrentIndicationValue());
	}
	private void OnDestroy()  // 0x2053850
	{
		indicatorTween.Kill();
	}
	protected override void PlayIndicateTween()  // 0x2053860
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
	protected override void SetIndicatorText(float value)  // 0x2053A74
	{
		transform.GetComponent<TextMeshPro>().text = "<size=80>" + value + "</size>";
	}
}

public class SkipItCouponIndicatorInCanvas : MergeRewardIndicatorBase
{
	private Vector3 initialLocalPosition;
	private Vector3 initialLocalScale;
	private new DG.Tweening.Tween indicatorTween;
	private void Awake() { }  // 0x2053BA0
	private void Start()  // 0x2053C10
	{
		initialLocalPosition = transform.localPosition;
		initialLocalScale = transform.localScale;
		SetIndicatorText(GetCurrentIndicationValue());
	}
	private void OnDestroy()  // 0x2053C6C
	{
		indicatorTween.Kill();
	}
	protected override void PlayIndicateTween()  // 0x2053C7C
	{
		indicatorTween.Kill();
		transform.localPosition = initialLocalPosition;
		transform.localScale = initialLocalScale;
		Sequence sequence = DOTween.Sequence();
		transform.GetComponent<TextMeshProUGUI>().text = "+" + EffectIndicationValue + " SKIP";
		sequence.Append(transform.DOPunchScale(Vector3.one / 4.5f, delay: 0f, duration: 0.4f));
		sequence.Join(transform.DOPunchPosition(new Vector3(0, 50, 0), delay: 0f, duration: 0.5f));
		indicatorTween = sequence;
	}
	protected override void SetIndicatorText(float value)  // 0x2053E94
	{
		transform.GetComponent<TextMeshProUGUI>().text = "<size=80>" + value + "</size>";
	}
}

public class SkipItCouponIndicatorInWorld : MergeRewardIndicatorBase
{
	private Vector3 initialLocalPosition;
	private Vector3 initialLocalScale;
	private new DG.Tweening.Tween indicatorTween;
	private void Awake() { }  // 0x2053FC0
	private void Start()  // 0x2054030
	{
		initialLocalPosition = transform.localPosition;
		initialLocalScale = transform.localScale;
		SetIndicatorText(GetCurrentIndicationValue());
	}
	private void OnDestroy()  // 0x20540E0
	{
		indicatorTween.Kill();
	}
	protected override void PlayIndicateTween()  // 0x20540F0
	{
		indicatorTween.Kill();
		transform.localPosition = initialLocalPosition;
		transform.localScale = initialLocalScale;
		Sequence sequence = DOTween.Sequence();
		transform.GetComponent<TextMeshPro>().text = "+" + EffectIndicationValue + " SKIP";
		sequence.Append(transform.DOPunchScale(Vector3.one / 4.5f, delay: 0f, duration: 0.4f));
		sequence.Join(transform.DOPunchPosition(new Vector3(0, 50, 0), delay: 0f, duration: 0.5f));
		indicatorTween = sequence;
	}
	protected override void SetIndicatorText(float value)  // 0x2054304
	{
		transform.GetComponent<TextMeshPro>().text = "<size=80>" + value + "</size>";
	}
}
