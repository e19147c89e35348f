using UnityEngine;

public abstract class RewardedAdButtonBase : MonoBehaviour
{
	[SerializeField]
	protected string placementName;

	private static RewardedAdButtonBase rewardedAdOwner;

	private bool isRewardReceived;

	[SerializeField]
	private float rewardCompletedMultiplier = 2f;

	public virtual void OnRewardedButtonClicked()
	{
		if (SkipItController.Instance != null && SkipItController.Instance.IsSkipItActive() && SkipItController.Instance.HasAmountSkipItCoupon(1))
		{
			SkipItController.Instance.ChangeSkipItCouponCount(-1);
			this.OnRewardedCompleted();
			return;
		}
		if (!AdsManager.Instance.IsAdsReady(AdsManager.AdsTypes.REWARD))
		{
			this.OnRewardedDenied();
			return;
		}
		AdsManager.Instance.OnRewardedReceivedReward.RemoveListener(this.RewardReceived);
		AdsManager.Instance.OnRewardedDismissed.RemoveListener(this.RewardedDismissed);
		AdsManager.Instance.OnRewardedDisplayFailed.RemoveListener(this.RewardedDisplayFailed);
		AdsManager.Instance.OnRewardedReceivedReward.AddListener(this.RewardReceived);
		AdsManager.Instance.OnRewardedDismissed.AddListener(this.RewardedDismissed);
		AdsManager.Instance.OnRewardedDisplayFailed.AddListener(this.RewardedDisplayFailed);
		rewardedAdOwner = this;
		this.isRewardReceived = false;
		AdsManager.Instance.ShowAds(AdsManager.AdsTypes.REWARD, this.placementName);
	}

	public virtual void OnRewardedCompleted()
	{
	}

	public virtual void OnRewardedDenied()
	{
	}

	public virtual void OnRewardedClosed()
	{
	}

	protected EnumTypes.RewardMultiplierType GetCurrentRewardMultiplierType()
	{
		return SkipItController.Instance != null && SkipItController.Instance.IsSkipItActive() ? EnumTypes.RewardMultiplierType.SkipItsCoupon : EnumTypes.RewardMultiplierType.Coins;
	}

	protected float GetRewardCompletedMultiplier()
	{
		return this.rewardCompletedMultiplier;
	}

	protected void SetActivity(bool value)
	{
		base.gameObject.SetActive(value);
	}

	private void RewardReceived()
	{
		if (rewardedAdOwner == this)
		{
			this.isRewardReceived = true;
		}
	}

	private void RewardedDismissed()
	{
		if (rewardedAdOwner != this)
		{
			return;
		}
		rewardedAdOwner = null;
		if (this.isRewardReceived)
		{
			this.OnRewardedCompleted();
			return;
		}
		this.OnRewardedClosed();
	}

	private void RewardedDisplayFailed()
	{
		if (rewardedAdOwner != this)
		{
			return;
		}
		rewardedAdOwner = null;
		this.OnRewardedDenied();
	}
}
