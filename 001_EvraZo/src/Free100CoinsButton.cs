/*
 * Rewarded-ad button that adds 100 money when the ad finishes and then raises
 * REWARDED_AD_RECEIVED. Its click only defers to the base flow.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Free100CoinsButton : RewardedAdButtonBase
{
	private int lastRewardedCountForEvent;

	protected void Awake() { }
	protected void Start() { }
	public void Update() { }
	public override void OnRewardedCompleted()
	{
		MoneyManager.Instance.ChangeMoneyAmount(100f);
		this.SendRewardedEvent();
	}
	public override void OnRewardedDenied() { }
	public override void OnRewardedClosed() { }
	public override void OnRewardedButtonClicked()
	{
		base.OnRewardedButtonClicked();
	}
	private void SendRewardedEvent()
	{
		GameEventManager.Instance.Raise(null, EventTypes.REWARDED_AD_RECEIVED);
	}
}
