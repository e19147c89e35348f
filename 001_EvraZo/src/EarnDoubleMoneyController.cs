/*
 * Listens for skip-it events while enabled. When one is used, it runs the posted list of
 * actions once and empties the list. When the coupon count changes, it swaps the double-reward
 * icon between the rewarded-ad sprite, for a count of zero or less, and the coupon sprite.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class EarnDoubleMoneyController : MonoBehaviour
{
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

	private void HandleSkipItsActivation(object parameters)
	{
		List<UnityAction> list = parameters as List<UnityAction>;
		if (list == null || list.Count <= 0)
		{
			return;
		}
		foreach (UnityAction unityAction in list)
		{
			// Null entries are skipped so one missing action does not stop the rest.
			if (unityAction != null)
			{
				unityAction();
			}
		}
		// Clearing the sender's list keeps the same actions from running again if that list is
		// posted later.
		list.Clear();
	}

	private void HandleSkipItsCouponChange(object parameters)
	{
		// Payloads without a coupon count are ignored, so the icon keeps its last sprite.
		if (!(parameters is SkipItsCouponAmountChangedEventParameters skipIts))
		{
			return;
		}
		if (skipIts.SkipItsCouponCount <= 0)
		{
			this.get2xRewardImage.sprite = this.get2xRewardWithRewardedAd;
			return;
		}
		this.get2xRewardImage.sprite = this.get2xRewardWithSkipIts;
	}

	[SerializeField]
	private Sprite get2xRewardWithRewardedAd;

	[SerializeField]
	private Sprite get2xRewardWithSkipIts;

	[Space(10f)]
	[SerializeField]
	private Image get2xRewardImage;
}
