/*
 * The shuffle button: for a rewarded ad (or a skip-it coupon), or free while the table's biggest
 * coin is below FreeShuffleUntilCoinX, gathers the coins of the opened slots and deals them again
 * grouped by number, so that equal coins stand together and merges become possible.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ShuffleButton : RewardedAdButtonBase
{
	protected ShuffleButtonType shuffleButtonType = ShuffleButtonType.MainUI;

	private int lastCouponCount;

	public override void OnRewardedButtonClicked()
	{
		GameEventManager.Instance.Raise(new ShuffleButtonClickEventParameters { shuffleButtonType = shuffleButtonType }, EventTypes.SHUFFLE_BUTTON_CLICKED);
		if (IsShuffleFree())
		{
			SpawnManager.Instance.StartCoroutine(Shuffle(false));
			return;
		}
		lastCouponCount = SkipItController.Instance.GetSkipItCouponCount();
		base.OnRewardedButtonClicked();
	}

	public override void OnRewardedCompleted()
	{
		SpawnManager.Instance.StartCoroutine(Shuffle(lastCouponCount == SkipItController.Instance.GetSkipItCouponCount()));
	}

	private bool IsShuffleFree()
	{
		List<CoinScript> coins = TableManager.Instance.GetCurrentActiveTable().GetSlotController().GetAllCoinsInTheGame();
		return GlobalVariables.FirebaseRemoteConfigData.RentAndShuffleWithoutRV
			|| coins.Count == 0 || coins.Max(x => x.GetCoinIndex() + 1) < GlobalVariables.FirebaseRemoteConfigData.FreeShuffleUntilCoinX;
	}

	// Biggest groups first, each into the opened slot with the most room left.
	private IEnumerator Shuffle(bool isRewardedWatched)
	{
		ControlAndCheckManager.Instance.SetIsShuffling(true);
		if (GetComponentInParent<NoMoreMovesPanel>() != null)
			GetComponentInParent<NoMoreMovesPanel>().ClosePanel();
		SlotController slotController = TableManager.Instance.GetCurrentActiveTable().GetSlotController();
		List<SlotSystem> openedSlots = slotController.SlotSystems.FindAll(x => x.IsValidSlotType(SlotType.SlotOpened));
		List<CoinScript> coins = slotController.GetAllCoinsInTheGame();
		var groups = coins.GroupBy(x => (x.GetCoinIndex(), x.GetCoinUsageType())).OrderByDescending(x => x.Count()).ToList();
		Dictionary<SlotSystem, int> room = openedSlots.ToDictionary(x => x, x => x.GetSlotOpened().GetSlotPlacePointsCount());
		coins.ForEach(x => x.DestroyYourself());
		foreach (var group in groups)
		{
			for (int left = group.Count(); left > 0;)
			{
				SlotSystem slot = openedSlots.OrderByDescending(x => room[x]).First();
				int count = Mathf.Min(left, room[slot]);
				room[slot] -= count;
				left -= count;
				yield return SpawnManager.Instance.COR_Spawn(slot, group.Key.Item2, CoinSpawnReason.ByShuffle, group.Key.Item1 + 1, count, false, Guid.NewGuid().ToString());
			}
		}
		slotController.FetchSaveableSlotsList();
		ControlAndCheckManager.Instance.SetIsShuffling(false);
		GameEventManager.Instance.Raise(new ShuffleCompleteEventParameters { IsRewardedWatched = isRewardedWatched }, EventTypes.SHUFFLE_COMPLETE);
	}
}
