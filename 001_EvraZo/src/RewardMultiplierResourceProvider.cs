// The reward of a checkpoint, in coins or skip-it coupons, given multiplied when the player
// watches the rewarded ad for it.
using UnityEngine;

public class RewardMultiplierResourceProvider : MonoBehaviour
{
	private static RewardMultiplierResourceProvider instance;
	public static RewardMultiplierResourceProvider Instance { get { return instance; } }

	[SerializeField]
	private float currentReward;
	[SerializeField]
	private int skipItsReward;

	private void Awake()
	{
		instance = this;
	}

	public void MultiplyCurrentReward(float multiplier)
	{
		MoneyManager.Instance.ChangeMoneyAmount(this.currentReward * multiplier);
	}

	public void MultiplySkipItsReward(float multiplier)
	{
		SkipItController.Instance.ChangeSkipItCouponCount(Mathf.RoundToInt(this.skipItsReward * multiplier));
	}
}
