/*
 * Rewarded-ad icon whose reward comes from outside. On completion it invokes whatever callback was
 * assigned to OnRewardedCompletedEvent, then raises REWARDED_AD_RECEIVED.
 */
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
	public override void OnRewardedCompleted()
	{
		// Null-conditional invoke: with no callback assigned, the event is still raised.
		this.OnRewardedCompletedEvent?.Invoke();
		this.SendRewardedRaiseEvent();
	}
	public override void OnRewardedDenied() { }
	public override void OnRewardedClosed() { }
	public override void OnRewardedButtonClicked()
	{
		base.OnRewardedButtonClicked();
	}
	private void SendRewardedRaiseEvent()
	{
		GameEventManager.Instance.Raise(null, EventTypes.REWARDED_AD_RECEIVED);
	}
}
