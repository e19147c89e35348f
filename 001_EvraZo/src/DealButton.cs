/*
 * Drives the store's deal button: after an idle interval from the online config it starts a
 * looping scale pulse, and non-empty slot-fullness events, disabling or energy
 * above 10% stop it. A price change updates the label, shows the button, hides the energy area and
 * notifies listeners. The energy fill ratio picks the localized texts, and at 10% or less the
 * pulse also tints a child image. IndicateButton, EnergyColorSequence and StopButtonIndicate share
 * one tween slot, so starting one pulse kills the other.
 */
using System;
using System.Collections.Generic;
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class DealButton : MonoBehaviour
{
	private void Awake()
	{
		this.energyAreaCanvasGroup.gameObject.SetActive(false);
		// Takes the color from the button's own highlighted color, overriding the serialized
		// value.
		this.EnergyColorSequenceColor = this.dealButtonCanvasGroup.GetComponent<Button>().colors.highlightedColor;
		// Starting true means a first energy check at 10% or less does not start the color pulse;
		// only a later drop from above 10% does.
		this.highlightCondition = true;
	}

	private void Start()
	{
		this.intervalTime = OnlineConfigHelper.GetFloat(OnlineConfigHelper.Key.StoreCoinBoxOfferHighlightTimeInterval);
		GameEventManager.Instance.Subscribe(EventTypes.OPENED_SLOTS_FULLNESS, this.OpenedSlotsFullnessHandler);
		// Puts the button at scale 1 with timerActive false before the idle timer counts.
		this.StopButtonIndicate(null);
	}

	private void Update()
	{
		// The timer only counts while below the interval. Once the pulse has started it climbs to
		// the interval again and stays there, so a later stop restarts the pulse either after the
		// remaining time or on the very next frame. Example: with an interval of 5 s, a stop 3 s
		// after the pulse began restarts it 2 s later.
		if (this.timer < this.intervalTime)
		{
			this.timer += Time.deltaTime;
			return;
		}
		if (!this.timerActive)
		{
			this.timerActive = true;
			this.IndicateButton();
			this.timer = 0f;
		}
	}

	private void OnDisable()
	{
		Tween tween = this.clickHandActivationTween;
		if (tween != null)
		{
			tween.Kill(false);
		}
		Tween tween2 = this.tRBackgroundActivationTween;
		if (tween2 != null)
		{
			tween2.Kill(false);
		}
		Tween tween3 = this.indicateButton;
		if (tween3 != null)
		{
			tween3.Kill(false);
		}
		this.StopButtonIndicate(null);
	}

	private void OnDestroy()
	{
		Tween tween = this.clickHandActivationTween;
		if (tween != null)
		{
			tween.Kill(false);
		}
		Tween tween2 = this.tRBackgroundActivationTween;
		if (tween2 != null)
		{
			tween2.Kill(false);
		}
		Tween tween3 = this.indicateButton;
		if (tween3 != null)
		{
			tween3.Kill(false);
		}
		// Events are removed only on destroy, so the handlers stay registered while the object is
		// disabled.
		GameEventManager.Instance.UnSubscribe(EventTypes.OPENED_SLOTS_FULLNESS, this.OpenedSlotsFullnessHandler);
	}

	private void OpenedSlotsFullnessHandler(object parameters)
	{
		List<bool> list = parameters as List<bool>;
		if (list == null)
		{
			return;
		}
		// Any non-empty list stops the pulse, whatever its values are.
		if (list.Count > 0)
		{
			this.StopButtonIndicate(null);
		}
	}

	public void IndicateButton()
	{
		Tween tween = this.indicateButton;
		if (tween != null)
		{
			tween.Kill(false);
		}
		// Each sequence is 1 s growing to 1.05, 1 s shrinking and 1 s idle. With Yoyo, every
		// second loop plays backwards: idle, grow, shrink.
		this.indicateButton = DOTween.Sequence().Append(this.dealButtonCanvasGroup.GetComponent<Button>().transform.DOScale(new Vector3(1.05f, 1.05f, 1.05f), 1f)).Append(this.dealButtonCanvasGroup.GetComponent<Button>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f)).AppendInterval(1f).SetLoops(-1, LoopType.Yoyo);
	}

	private void StopButtonIndicate(object parameters)
	{
		Tween tween = this.indicateButton;
		if (tween != null)
		{
			tween.Kill(false);
		}
		// The 0.5 s tween back to scale 1 is not stored, so nothing kills it if a new pulse starts
		// at once.
		this.dealButtonCanvasGroup.GetComponent<Button>().transform.DOScale(new Vector3(1f, 1f, 1f), 0.5f);
		this.timerActive = false;
	}

	public Transform GetEnergyImage()
	{
		return this.energyImage.transform;
	}

	public void ChangeCurrentPrice(float value)
	{
		// The exact float comparison means only a real change relabels the button and fires the
		// events. Example: the serialized default of 0 followed by ChangeCurrentPrice(0) leaves
		// the button hidden.
		if (this.currentPrice == value)
		{
			return;
		}
		this.currentPrice = value;
		this.SetDealPriceTextValue(this.currentPrice.ToString());
		this.dealButtonCanvasGroup.interactable = true;
		this.dealButtonCanvasGroup.gameObject.SetActive(true);
		this.energyAreaCanvasGroup.gameObject.SetActive(false);
		this.OnEnergyTypeCheckEvent?.Invoke();
		Action<bool> onPriceSet = DiscountPopUpWithButtonValue.onPriceSet;
		if (onPriceSet != null)
		{
			onPriceSet(true);
		}
		MonoBehaviour.print("" + this.currentPrice);
	}

	private void SetDealPriceTextValue(string value)
	{
		this.dealPriceText.text = value;
	}

	public float GetCurrentPrice()
	{
		return this.currentPrice;
	}

	public void ChangeInteractable(bool value)
	{
		if (this.dealButtonCanvasGroup.interactable != value)
		{
			this.dealButtonCanvasGroup.interactable = value;
			// blocksRaycasts is set to true even when interactable becomes false, so a disabled
			// button still catches touches; the tutorial variant sets both to the value.
			this.dealButtonCanvasGroup.blocksRaycasts = true;
		}
	}

	public void ChangeInteractableForTutorial(bool value)
	{
		if (this.dealButtonCanvasGroup.interactable != value)
		{
			this.dealButtonCanvasGroup.interactable = value;
		}
		if (this.dealButtonCanvasGroup.blocksRaycasts != value)
		{
			this.dealButtonCanvasGroup.blocksRaycasts = value;
		}
	}

	public void ActivationTutorialHandParentCanvas(bool value, float delayTime)
	{
		Tween tween = this.clickHandActivationTween;
		if (tween != null)
		{
			tween.Kill(false);
		}
		// Killing the previous delayed call first makes the latest request win. Example: (true, 2)
		// followed by (false, 0) leaves the hand hidden. The final true argument makes the delay
		// ignore the time scale.
		this.clickHandActivationTween = DOVirtual.DelayedCall(delayTime, delegate()
		{
			this.tutorialHandParentCanvas.gameObject.SetActive(value);
		}, true);
	}

	public void ActivationTutorialTransparentBackgroundImage(bool value, float delayTime)
	{
		Tween tween = this.tRBackgroundActivationTween;
		if (tween != null)
		{
			tween.Kill(false);
		}
		this.tRBackgroundActivationTween = DOVirtual.DelayedCall(delayTime, delegate()
		{
			this.tutorialTransparentBackgroundImage.gameObject.SetActive(value);
		}, true);
	}

	public void SetEnergyAmountText(string value)
	{
		this.energyAmountText.text = value;
	}

	public void SetEnergyDescriptionText(string value)
	{
		this.energyDescriptionText.text = value;
	}

	public void FetchAndSetEnergyFillRate(float currentEnergy, float maxEnergy)
	{
		if (!base.gameObject.activeInHierarchy)
		{
			return;
		}
		// Example: 3 of 10 gives 0.3, which shows the "small" texts and, being above 0.1, stops
		// the pulse if it was flagged.
		this.fillEnergyImage.fillAmount = currentEnergy / maxEnergy;
		this.EnergyBarCheck();
	}

	private void EnergyBarCheck()
	{
		float fillAmount = this.fillEnergyImage.fillAmount;
		// Bands: exactly 0 is empty, below 0.7 is small, anything else is full.
		if (fillAmount == 0f)
		{
			this.SetEnergyDescriptionText(LocalizationBase.GetTranslation("AmountOfEnergy__empty"));
			this.SetEnergyAmountText(LocalizationBase.GetTranslation("StoreViewController__EnergyIsEmpty"));
		}
		else if (fillAmount < 0.7f)
		{
			this.SetEnergyDescriptionText(LocalizationBase.GetTranslation("AmountOfEnergy__small"));
			this.SetEnergyAmountText(LocalizationBase.GetTranslation("StoreViewController__EnergyIsSmall"));
		}
		else
		{
			this.SetEnergyDescriptionText(LocalizationBase.GetTranslation("AmountOfEnergy__full"));
			this.SetEnergyAmountText(LocalizationBase.GetTranslation("StoreViewController__EnergyIsFull"));
		}
		// highlightCondition flips only on crossing the 0.1 line, so repeated checks on the same
		// side do not restart or stop the pulse again.
		if (this.fillEnergyImage.fillAmount <= 0.1f && !this.highlightCondition)
		{
			this.highlightCondition = true;
			this.EnergyColorSequence();
			return;
		}
		if (this.fillEnergyImage.fillAmount > 0.1f && this.highlightCondition)
		{
			this.highlightCondition = false;
			this.StopButtonIndicate(null);
		}
	}

	private void EnergyColorSequence()
	{
		Tween tween = this.indicateButton;
		if (tween != null)
		{
			tween.Kill(false);
		}
		// Join starts the 0.5 s tint together with the shrink step. The button's transform must
		// have a second child with an Image, and on backward Yoyo loops the tint plays back out.
		this.indicateButton = DOTween.Sequence().Append(this.dealButtonCanvasGroup.GetComponent<Button>().transform.DOScale(new Vector3(1.05f, 1.05f, 1.05f), 1f)).Append(this.dealButtonCanvasGroup.GetComponent<Button>().transform.DOScale(new Vector3(1f, 1f, 1f), 1f)).Join(this.dealButtonCanvasGroup.GetComponent<Button>().transform.GetChild(1).GetComponent<Image>().DOColor(this.EnergyColorSequenceColor, 0.5f)).AppendInterval(1f).SetLoops(-1, LoopType.Yoyo);
	}

	public void ChangeTransparencyEnergyArea(float value)
	{
		bool activeInHierarchy = this.dealButtonCanvasGroup.gameObject.activeInHierarchy;
		// The energy area shows only when the alpha is positive and the deal button is itself
		// active in the hierarchy, but the alpha is stored either way.
		if (value > 0f)
		{
			this.energyAreaCanvasGroup.gameObject.SetActive(activeInHierarchy);
		}
		else
		{
			this.energyAreaCanvasGroup.gameObject.SetActive(false);
		}
		this.energyAreaCanvasGroup.alpha = value;
	}

	[SerializeField]
	private CanvasGroup dealButtonCanvasGroup;

	[SerializeField]
	private CanvasGroup moneyAreaCanvasGroup;

	[SerializeField]
	private TextMeshProUGUI dealPriceText;

	[SerializeField]
	private float currentPrice;

	[Space(10f)]
	[SerializeField]
	private TutorialHandParentCanvas tutorialHandParentCanvas;

	[SerializeField]
	private Transform tutorialTransparentBackgroundImage;

	[Header("Energy")]
	[SerializeField]
	private CanvasGroup energyAreaCanvasGroup;

	[SerializeField]
	private Image energyArea;

	[SerializeField]
	private Image fillEnergyImage;

	[SerializeField]
	private TextMeshProUGUI energyAmountText;

	[SerializeField]
	private TextMeshProUGUI energyDescriptionText;

	[SerializeField]
	private Image energyImage;

	public UnityAction OnEnergyTypeCheckEvent;

	public UnityAction EnergyPopUpOpened;

	private Tween clickHandActivationTween;

	private Tween tRBackgroundActivationTween;

	/// <summary>
	/// Shared slot for whichever pulse is running, so that killing it stops either kind.
	/// </summary>
	private Tween indicateButton;

	[SerializeField]
	private Color EnergyColorSequenceColor;

	[SerializeField]
	private float timer;

	private float intervalTime;

	private bool timerActive;

	/// <summary>
	/// True while the low-energy state counts as already handled. It blocks a second color pulse
	/// and allows only one stop when energy rises.
	/// </summary>
	private bool highlightCondition;
}
