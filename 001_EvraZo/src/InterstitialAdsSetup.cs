/*
 * Serializable interstitial ad settings: idle and coin offer timers, elapsed time and target
 * thresholds, and arrays of required merge counts and required times since the last ad.
 */
using UnityEngine;

[System.Serializable]
public class InterstitialAdsSetup
{
	public float MaxIdleTimer;

	public float CoinOfferMaxTimer;

	public float PassedTimeAfterLastAdShowLimit;

	public int RequiredTargetForShowInterstitial;

	public int[] RequiredMergeCountAfterAdShowInterstitial;

	public float[] RequiredTimePassAfterLastAdShow;
}
