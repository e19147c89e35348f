using Gameplay.GameState.Data;
using UI;
using UI.Gameplay.State;
using UI.MainMenuScene;
using UnityEngine;
using UnityEngine.UI;
using Uimanager;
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
	private void OnEnable() { }
	private void OnDisable() { }
	private void Update() { }
	public override void OnRewardedCompleted() { }
	public override void OnRewardedDenied() { }
	public override void OnRewardedClosed() { }
	public override void OnRewardedButtonClicked() { }
	private void SendRewardedEvent() { }
	private void HandleSkipItsActivation(object parameters) { }
	private void HandleSkipItsCouponChange(object parameters) { }
	public void SetRewardedButtonSprite(RewardButtonType rewardedButtonTypes) { }
}
