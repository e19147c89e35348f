using TMPro;
using UnityEngine;

public class MoneyIndicatorInWorld : MergeRewardIndicatorBase
{
	private Vector3 initialLocalPosition;
	private Vector3 initialLocalScale;
	private new DG.Tweening.Tween indicatorTween;
	private void Awake() { }  // 0x2053730
	private void Start() { }  // 0x20537A0
	private void OnDestroy() { }  // 0x2053850
	protected override void PlayIndicateTween() { }  // 0x2053860
	protected override void SetIndicatorText(float value) { }  // 0x2053A74
}

public class SkipItCouponIndicatorInCanvas : MergeRewardIndicatorBase
{
	private Vector3 initialLocalPosition;
	private Vector3 initialLocalScale;
	private new DG.Tweening.Tween indicatorTween;
	private void Awake() { }  // 0x2053BA0
	private void Start() { }  // 0x2053C10
	private void OnDestroy() { }  // 0x2053C6C
	protected override void PlayIndicateTween() { }  // 0x2053C7C
	protected override void SetIndicatorText(float value) { }  // 0x2053E94
}

public class SkipItCouponIndicatorInWorld : MergeRewardIndicatorBase
{
	private Vector3 initialLocalPosition;
	private Vector3 initialLocalScale;
	private new DG.Tweening.Tween indicatorTween;
	private void Awake() { }  // 0x2053FC0
	private void Start() { }  // 0x2054030
	private void OnDestroy() { }  // 0x20540E0
	protected override void PlayIndicateTween() { }  // 0x20540F0
	protected override void SetIndicatorText(float value) { }  // 0x2054304
}
