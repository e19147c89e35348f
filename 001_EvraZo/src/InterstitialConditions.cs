/*
 * Evaluates, one at a time, the conditions for showing an interstitial ad, reading each threshold
 * from the remote config's InterstitialAdsSetup. When the panel flag is set, each method also
 * shows its values and result on InterstitialConditionsPanel. The caller combines the results.
 * InterstitialBlockCondition reports when the config is missing, interstitials are off or the
 * setup is absent; the other methods read InterstitialAdsSetup directly, so they need that setup
 * to be present.
 */
using UnityEngine;

public static class InterstitialConditions
{
	public static bool GetInterstitialShowFirstCondition(int value, int mergeCount, bool isInterstitialConditionsPanelActive)
	{
		int[] requiredMergeCounts = GlobalVariables.FirebaseRemoteConfigData.InterstitialAdsSetup.RequiredMergeCountAfterAdShowInterstitial;
		// value is the number of interstitials shown and indexes the array, with the last entry
		// reused past its end; e.g. with {3,5,8}, a value of 7 requires 8 merges.
		int requiredMergeCount = requiredMergeCounts[Mathf.Min(value, requiredMergeCounts.Length - 1)];
		bool result = mergeCount >= requiredMergeCount;
		if (isInterstitialConditionsPanelActive)
		{
			InterstitialConditionsPanel.Instance.SetShowedInterstitialCountText(value);
			InterstitialConditionsPanel.Instance.SetFirstConditionValues(requiredMergeCount.ToString(), mergeCount.ToString(), result, result);
		}
		return result;
	}
	public static bool GetInterstitialShowSecondCondition(int value, float passedTimeAfterLastAdShow, bool isInterstitialConditionsPanelActive)
	{
		float[] requiredTimes = GlobalVariables.FirebaseRemoteConfigData.InterstitialAdsSetup.RequiredTimePassAfterLastAdShow;
		// Same clamping as the merge counts: required seconds per shown ad, with the last entry
		// repeating for later ads.
		float requiredTime = requiredTimes[Mathf.Min(value, requiredTimes.Length - 1)];
		bool result = passedTimeAfterLastAdShow >= requiredTime;
		if (isInterstitialConditionsPanelActive)
			InterstitialConditionsPanel.Instance.SetSecondConditionValues((int)passedTimeAfterLastAdShow + " / " + requiredTime, result);
		return result;
	}
	public static bool GetInterstitialShowThirdCondition(int value, float passedTimeAfterLastAdShow, bool isInterstitialConditionsPanelActive)
	{
		float limit = GlobalVariables.FirebaseRemoteConfigData.InterstitialAdsSetup.PassedTimeAfterLastAdShowLimit;
		bool result = passedTimeAfterLastAdShow >= limit;
		if (isInterstitialConditionsPanelActive)
			InterstitialConditionsPanel.Instance.SetThirdConditionValues((int)passedTimeAfterLastAdShow + " / " + limit, result);
		return result;
	}
	public static bool GetInterstitialShowFourthCondition(int value, int readyToMergeSlotCount, bool isInterstitialConditionsPanelActive)
	{
		// Met only when no slot is ready to merge; value is not used here.
		bool result = readyToMergeSlotCount == 0;
		if (isInterstitialConditionsPanelActive)
			InterstitialConditionsPanel.Instance.SetFourthConditionValues(readyToMergeSlotCount.ToString(), result);
		return result;
	}
	public static bool GetInterstitialShowFifthCondition(int value, float gameIdleTimer, bool maxIdleTimerCompleted, bool isInterstitialConditionsPanelActive)
	{
		float maxIdleTimer = GlobalVariables.FirebaseRemoteConfigData.InterstitialAdsSetup.MaxIdleTimer;
		// Met either when the caller flags the idle timer as already completed or when the idle
		// time reaches MaxIdleTimer.
		bool result = maxIdleTimerCompleted || gameIdleTimer >= maxIdleTimer;
		if (isInterstitialConditionsPanelActive)
			InterstitialConditionsPanel.Instance.SetFifthConditionValues((int)gameIdleTimer + " / " + maxIdleTimer, result);
		return result;
	}
	public static bool InterstitialBlockCondition()
	{
		RemoteConfigData remoteConfigData = GlobalVariables.FirebaseRemoteConfigData;
		return remoteConfigData == null || !remoteConfigData.IsInterstitialActive || remoteConfigData.InterstitialAdsSetup == null;
	}
}
