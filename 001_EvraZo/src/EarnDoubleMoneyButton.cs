/*
 * Runs a 60-second doubled-earnings boost that the player gets by finishing a rewarded ad.
 * OnRewardedCompleted sets the global earning multiplier to 2, starts the countdown and swaps the
 * button sprite. Update then counts down each frame and refreshes the radial fill and the seconds
 * text. At zero, TimerCompleted sets the multiplier back to 1, hides the timer and restores the
 * sprite. Each change is announced through GameEventManager, and clicks are ignored while a boost
 * runs.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Serialization;
using UnityEngine.UI;

public class EarnDoubleMoneyButton : RewardedAdButtonBase
{
	/// <summary>
	/// Set in Awake, so Start's reset depends on Awake running first. Fill amounts divide by this
	/// value, so it must stay non-zero.
	/// </summary>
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

	protected void Awake()
	{
		this.timerInitialValue = 60f;
	}
	protected void Start()
	{
		this.SetEarningMultiplierValue(1f);
		this.ResetTimerVisualValue();
	}
	private void Update()
	{
		if (!this.isCounting)
		{
			return;
		}
		this.timer -= Time.deltaTime;
		this.SetTimerVisualValue();
		if (this.timer <= 0f)
		{
			this.TimerCompleted();
		}
	}
	private void OnDisable()
	{
		this.spriteChangeTween.Kill(true);
	}
	private void SetTimerValueToText(int value)
	{
		this.timerTextValue.text = value.ToString();
	}
	private void SetTimerVisualValue()
	{
		// Clamping at zero keeps the fill from going negative on the last frame. For example, 59.2
		// s left gives a fill of 59.2/60 ≈ 0.987 and a label of CeilToInt(59.2) = 60.
		this.timerImage.fillAmount = Mathf.Max(0f, this.timer) / this.timerInitialValue;
		this.SetTimerValueToText(Mathf.CeilToInt(Mathf.Max(0f, this.timer)));
	}
	private void ResetTimerVisualValue()
	{
		this.timerBackground.gameObject.SetActive(false);
		this.timerImage.fillAmount = 1f;
		this.SetTimerValueToText((int)this.timerInitialValue);
	}
	private void TimerCompleted()
	{
		this.isCounting = false;
		this.SetEarningMultiplierValue(1f);
		this.ResetTimerVisualValue();
		this.ChangeSprite(this.WatchAndGet60secSprite, true);
		this.RaiseMoney2xDeactivatedEvent();
	}
	public override void OnRewardedCompleted()
	{
		this.timer = this.timerInitialValue;
		this.isCounting = true;
		this.timerBackground.gameObject.SetActive(true);
		this.SetTimerVisualValue();
		this.SetEarningMultiplierValue(2f);
		this.ChangeSprite(this.YouGot60secSprite, true);
		this.RaiseMoney2xActivatedEvent();
	}
	public override void OnRewardedDenied() { }
	public override void OnRewardedClosed() { }
	public override void OnRewardedButtonClicked()
	{
		// Stops a second ad from starting while a boost runs, so the countdown can't be restarted
		// partway through.
		if (this.isCounting)
		{
			return;
		}
		base.OnRewardedButtonClicked();
	}
	private void SetEarningMultiplierValue(float value)
	{
		GlobalVariables.EarningMoneyMultiplierValue = value;
		this.currentMultiplierText.text = "x" + value;
	}
	private void OnSpriteChange()
	{
		this.spriteChangeTween = this.Get2xRewardButtonImage.transform.DOScale(1f, 0.15f);
	}
	private void ChangeSprite(UnityEngine.Sprite value, bool animation)
	{
		// Kill(true) completes any running tween before a new swap begins.
		this.spriteChangeTween.Kill(true);
		if (!animation)
		{
			this.Get2xRewardButtonImage.sprite = value;
			return;
		}
		// Shrinks the image to zero over 0.15 s and swaps the sprite while it is invisible.
		// OnSpriteChange then scales it back to full size.
		this.spriteChangeTween = this.Get2xRewardButtonImage.transform.DOScale(0f, 0.15f).OnComplete(delegate
		{
			this.Get2xRewardButtonImage.sprite = value;
			this.OnSpriteChange();
		});
	}
	private void RaiseMoney2xDeactivatedEvent()
	{
		GameEventManager.Instance.Raise(null, EventTypes.MONEY_2X_DEACTIVATED);
	}
	private void RaiseMoney2xActivatedEvent()
	{
		GameEventManager.Instance.Raise(null, EventTypes.MONEY_2X_ACTIVATED);
	}
}
