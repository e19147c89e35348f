using DG.Tweening;
using UI;
using UI.MainMenuScene;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class RentASlotButton : RewardedAdButtonBase
{
	[Space(10f)]
	public UnityAction<RentButtonType, bool> OnRewardedCompletedEvent;
	public UnityAction OnRewardedCompleteAction;

	[SerializeField]
	private Button rentRewardButton;
	[SerializeField]
	private Image rentRewardButtonImage;

	[Space(10f)]
	[SerializeField]
	private Sprite rewardedAdSprite;
	[SerializeField]
	private Sprite skipItsCouponSprite;
	[SerializeField]
	private Sprite freeAdSprite;

	private int lastRewardedCountForEvent;

	protected void Start() { }
	private void OnEnable() { }
	protected void Update() { }
	private void OnDisable() { }
	private void RewardButtonHandler(object parameters) { }
	private void FetchRewardButtonAndPriceText() { }
	private bool HasSlotRentedEver() => default(bool);
	private void SetHasSlotRentedEver(bool value) { }
	public override void OnRewardedCompleted() { }
	public override void OnRewardedDenied() { }
	public override void OnRewardedClosed() { }
	public override void OnRewardedButtonClicked() { }
}
