using DG.Tweening;
using UI;
using UI.Gameplay.State;
using UI.MainMenuScene;
using UI.Solitaire;
using UnityEngine;
using UnityEngine.UI;

public class Free100CoinsButton : RewardedAdButtonBase
{
	private int lastRewardedCountForEvent;

	protected void Awake() { }
	protected void Start() { }
	public void Update() { }
	public override void OnRewardedCompleted() { }
	public override void OnRewardedDenied() { }
	public override void OnRewardedClosed() { }
	public override void OnRewardedButtonClicked() { }
	private void SendRewardedEvent() { }
}
