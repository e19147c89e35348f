/*
 * Base for UI indicators of money, energy or skip-it coupons, with the source chosen by
 * indicatorType's position in its enum. On enable it caches the current amount and subscribes to
 * the matching update event. Each event compares the new amount with the cached one, and
 * subclasses supply the gain tween and the plain text update.
 */
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public abstract class MergeRewardIndicatorBase : MonoBehaviour
{
	protected abstract void PlayIndicateTween();

	protected abstract void SetIndicatorText(float value);

	public UnityAction<float> SetIndicatorTextAction;

	[SerializeField]
	protected TextMeshProUGUI indicatorText;

	[SerializeField]
	protected Image indicatorImage;

	[SerializeField]
	protected MergeRewardIndicatorTypes indicatorType;

	protected float EffectIndicationValue;

	private float indicatedValue;

	protected float GetCurrentIndicationValue()
	{
		// Enum order matters: types up to MoneyIndicatorInWorld read money, those up to
		// EnergyIndicatorInWorld read energy, and the rest read coupons.
		if (indicatorType <= MergeRewardIndicatorTypes.MoneyIndicatorInWorld)
			indicatedValue = MoneyManager.Instance.GetMoneyAmount();
		else if (indicatorType <= MergeRewardIndicatorTypes.EnergyIndicatorInWorld)
			indicatedValue = EnergyController.Instance.GetCurrentEnergyAmount();
		else
			indicatedValue = SkipItController.Instance.GetSkipItCouponCount();
		return indicatedValue;
	}

	private EventTypes[] GetIndicatedEvents()
	{
		if (indicatorType <= MergeRewardIndicatorTypes.MoneyIndicatorInWorld)
			return new[] { EventTypes.UPDATE_MONEY_TEXT };
		if (indicatorType <= MergeRewardIndicatorTypes.EnergyIndicatorInWorld)
			return new[] { EventTypes.UPDATE_ENERGY_TEXT };
		return new[] { EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED };
	}

	private void OnEnable()
	{
		SetIndicatorTextAction = SetIndicatorText;
		// The amount is cached before subscribing, so the first event's difference is measured
		// from this moment.
		GetCurrentIndicationValue();
		foreach (EventTypes type in GetIndicatedEvents())
			GameEventManager.Instance.Subscribe(type, OnIndicatedValueChanged);
	}

	private void OnDisable()
	{
		foreach (EventTypes type in GetIndicatedEvents())
			GameEventManager.Instance.UnSubscribe(type, OnIndicatedValueChanged);
	}

	// A gain plays the "+N" tween; any other change shows the new value.
	private void OnIndicatedValueChanged(object parameter)
	{
		float previousValue = indicatedValue;
		// With 100 cached and 150 now, EffectIndicationValue is 50 for the tween.
		EffectIndicationValue = GetCurrentIndicationValue() - previousValue;
		if (EffectIndicationValue > 0)
			PlayIndicateTween();
		else
			SetIndicatorTextAction(indicatedValue);
	}
}
