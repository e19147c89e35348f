using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class FreeAdIcon : RewardedAdButtonBase
{
	[Space(10f)]
	public UnityAction OnRewardedCompletedEvent;
	[HideInInspector]
	public SlotOpened belongingSlotItemBase;

	private Tween scaleTween;
	private Tween scaleTween2;
	private int lastRewardedCountForEvent;

	private void Awake() { }
	private void Start() { }
	private void OnEnable() { }
	private void OnDisable() { }
	public override void OnRewardedCompleted() { }
	public override void OnRewardedDenied() { }
	public override void OnRewardedClosed() { }
	public override void OnRewardedButtonClicked() { }
	private void SendRewardedRaiseEvent() { }
}
