/// <summary>
/// Merge contract covering mergeable checks, a merging flag, particle control, merges with a reward
/// amount and combo flag, and removal of attached coins.
/// </summary>
public interface IMerge
{
	bool IsMergeableSlot();

	void IsMergeableSlot(object parameters);

	bool GetIsMerging();

	void SetIsMerging(bool value);

	void Merge(float rewardCoinAmountForMerge, bool IsCombo = false);

	void PlayMergeableParticle();

	void StopMergeableParticle();

	/// <summary>
	/// Returning IEnumerator lets a merge run over several frames as a coroutine; IsCombo defaults
	/// to false, as it does in Merge.
	/// </summary>
	System.Collections.IEnumerator MergeSequence(float rewardCoinAmountForMerge, bool IsCombo = false);

	void DestroyAllAttachedCoins();
}
