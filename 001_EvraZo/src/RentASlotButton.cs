using System.Linq;
using DG.Tweening;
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

	protected void Start() { rentRewardButton.onClick.AddListener(OnRewardedButtonClicked); }
	private void OnEnable() { GameEventManager.Instance.Subscribe(EventTypes.RENT_SLOT_AVAILABLE, RewardButtonHandler); }
	protected void Update() { FetchRewardButtonAndPriceText(); }
	private void OnDisable() { GameEventManager.Instance.UnSubscribe(EventTypes.RENT_SLOT_AVAILABLE, RewardButtonHandler); }
	private void RewardButtonHandler(object parameters)
	{
		int index = ((RentSlotAvailableEventParameters)parameters).slotSystemIndex;
		OnRewardedCompletedEvent = TableManager.Instance.GetCurrentActiveTable().GetSlotController().SlotSystems[index].GetSlotRentable().OnRewardCompleteEventHandler;
	}
	// Free while the table's biggest coin is below FreeRentUntilCoinX (or rent is free by remote config).
	private bool IsRentFree()
	{
		var coins = TableManager.Instance.GetCurrentActiveTable().GetSlotController().GetAllCoinsInTheGame();
		return GlobalVariables.FirebaseRemoteConfigData.RentAndShuffleWithoutRV
			|| coins.Count == 0 || coins.Max(x => x.GetCoinIndex() + 1) < GlobalVariables.FirebaseRemoteConfigData.FreeRentUntilCoinX;
	}
	private void FetchRewardButtonAndPriceText()
	{
		if (TableManager.Instance.GetCurrentActiveTable() == null) return;
		rentRewardButtonImage.sprite = IsRentFree() ? freeAdSprite
			: SkipItController.Instance.IsSkipItActive() && SkipItController.Instance.HasAmountSkipItCoupon(1) ? skipItsCouponSprite : rewardedAdSprite;
	}
	private bool HasSlotRentedEver() => PlayerPrefs.GetInt("HasSlotRentedEver", 0) == 1;
	private void SetHasSlotRentedEver(bool value) { PlayerPrefs.SetInt("HasSlotRentedEver", value ? 1 : 0); }
	public override void OnRewardedCompleted()
	{
		bool rvAdWatched = !IsRentFree() && lastRewardedCountForEvent == SkipItController.Instance.GetSkipItCouponCount();
		SetHasSlotRentedEver(true);
		OnRewardedCompletedEvent?.Invoke(RentButtonType.MainUI, rvAdWatched);
		OnRewardedCompleteAction?.Invoke();
	}
	public override void OnRewardedDenied() { Debug.Log("Rent a slot: rewarded ad not available"); }
	public override void OnRewardedClosed() { Debug.Log("Rent a slot: rewarded ad closed before its reward"); }
	public override void OnRewardedButtonClicked()
	{
		lastRewardedCountForEvent = SkipItController.Instance.GetSkipItCouponCount();
		if (IsRentFree())
		{
			OnRewardedCompleted();
			return;
		}
		base.OnRewardedButtonClicked();
	}
}
