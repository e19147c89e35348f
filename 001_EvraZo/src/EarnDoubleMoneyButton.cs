using DG.Tweening;
using Gameplay.GameState.Data;
using TMPro;
using Uimanager;
using UI;
using UI.MainMenuScene;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class EarnDoubleMoneyButton : RewardedAdButtonBase
{
	private float timerInitialValue;
	private float timer;
	private bool isCounting;

	[SerializeField]
	[Space(10f)]
	private Image Get2xRewardButtonImage;
	[SerializeField]
	private Transform timerBackground;
	[SerializeField]
	private Image timerImage;
	[SerializeField]
	private TMP_Text currentMultiplierText;
	[SerializeField]
	private TMP_Text timerTextValue;

	[Space(10f)]
	[SerializeField]
	private UnityEngine.Sprite WatchAndGet60secSprite;
	[SerializeField]
	private UnityEngine.Sprite YouGot60secSprite;

	private Tween spriteChangeTween;
	private int lastRewardedCountForEvent;

	protected void Awake() { }
	protected void Start() { }
	private void Update() { }
	private void OnDisable() { }
	private void SetTimerValueToText(int value) { }
	private void SetTimerVisualValue() { }
	private void ResetTimerVisualValue() { }
	private void TimerCompleted() { }
	public override void OnRewardedCompleted() { }
	public override void OnRewardedDenied() { }
	public override void OnRewardedClosed() { }
	public override void OnRewardedButtonClicked() { }
	private void SetEarningMultiplierValue(float value) { }
	private void OnSpriteChange() { }
	private void ChangeSprite(UnityEngine.Sprite value, bool animation) { }
	private void RaiseMoney2xDeactivatedEvent() { }
	private void RaiseMoney2xActivatedEvent() { }
}
