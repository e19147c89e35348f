using UnityEngine;

public abstract class RewardedAdButtonBase : MonoBehaviour
{
	public virtual void OnRewardedCompleted() { }
	public virtual void OnRewardedDenied() { }
	public virtual void OnRewardedClosed() { }
	public virtual void OnRewardedButtonClicked() { }
}
