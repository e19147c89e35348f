/*
 * Button on the energy-ran-out screen. When a rewarded ad completes, it adds the remote-config
 * refill amount to the player's energy and raises REWARDED_AD_RECEIVED. While enabled, it listens
 * for skip-its activation and coupon-count events and switches its image between the ad sprite and
 * the coupon sprite. Pairing the subscriptions in OnEnable and OnDisable keeps the handlers from
 * running while the button is disabled.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class EnergyRanOutRewardEnergyButton : RewardedAdButtonBase
{
	[SerializeField]
	private CanvasGroup GetXEnergyButtonCanvasGroup;
	[SerializeField]
	private CanvasGroup GetXEnergyMiniButtonCanvasGroup;
	[SerializeField]
	private Image rewardedButton;
	[SerializeField]
	private Sprite rewardedRewardSprite;
	[SerializeField]
	private Sprite freeRewardSprite;
	[SerializeField]
	private Sprite skipItRewardSprite;

	private int lastRewardedCountForEvent;

	protected void Awake() { }
	protected void Start() { }
	private void OnEnable()
	{
		GameEventManager.Instance.Subscribe(EventTypes.SKIPITS_SYSTEM_ACTIVATION, this.HandleSkipItsActivation);
		GameEventManager.Instance.Subscribe(EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED, this.HandleSkipItsCouponChange);
	}
	private void OnDisable()
	{
		GameEventManager.Instance.UnSubscribe(EventTypes.SKIPITS_SYSTEM_ACTIVATION, this.HandleSkipItsActivation);
		GameEventManager.Instance.UnSubscribe(EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED, this.HandleSkipItsCouponChange);
	}
	private void Update() { }
	public override void OnRewardedCompleted()
	{
		// The refill amount is read from remote config at reward time, not cached.
		EnergyController.Instance.ChangeCurrentEnergyAmount(GlobalVariables.FirebaseRemoteConfigData.EnergySetup.EnergyRefillRV, false);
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
	private void HandleSkipItsActivation(object parameters)
	{
		// The cast assumes this event always carries SkipItsActivationEventParameters; any other
		// payload type throws InvalidCastException.
		SkipItsActivationEventParameters skipIts = (SkipItsActivationEventParameters)parameters;
		// Uses the coupon sprite only when the system is active and at least one coupon is left.
		// Active with 0 coupons falls back to the watch-ad sprite.
		this.SetRewardedButtonSprite(skipIts.IsSkipItsSystemActive && skipIts.SkipItsCouponCount > 0 ? RewardButtonType.SkipIts : RewardButtonType.WatchAd);
	}
	private void HandleSkipItsCouponChange(object parameters)
	{
		SkipItsCouponAmountChangedEventParameters skipIts = (SkipItsCouponAmountChangedEventParameters)parameters;
		this.SetRewardedButtonSprite(skipIts.IsSkipItsSystemActive && skipIts.SkipItsCouponCount > 0 ? RewardButtonType.SkipIts : RewardButtonType.WatchAd);
	}
	/// <summary>
	/// Free is reachable only by a direct call, since both event handlers choose only SkipIts or
	/// WatchAd. Any other enum value leaves the sprite unchanged.
	/// </summary>
	public void SetRewardedButtonSprite(RewardButtonType rewardedButtonTypes)
	{
		switch (rewardedButtonTypes)
		{
		case RewardButtonType.Free:
			this.rewardedButton.sprite = this.freeRewardSprite;
			break;
		case RewardButtonType.WatchAd:
			this.rewardedButton.sprite = this.rewardedRewardSprite;
			break;
		case RewardButtonType.SkipIts:
			this.rewardedButton.sprite = this.skipItRewardSprite;
			break;
		}
	}
}
