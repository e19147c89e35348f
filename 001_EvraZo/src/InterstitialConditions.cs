using UnityEngine;

public static class InterstitialConditions
{
	public static bool GetInterstitialShowFirstCondition(int value, int mergeCount, bool isInterstitialConditionsPanelActive) { return default; }  // 0x2054430
	public static bool GetInterstitialShowSecondCondition(int value, float passedTimeAfterLastAdShow, bool isInterstitialConditionsPanelActive) { return default; }  // 0x2054850
	public static bool GetInterstitialShowThirdCondition(int value, float passedTimeAfterLastAdShow, bool isInterstitialConditionsPanelActive) { return default; }  // 0x2054B88
	public static bool GetInterstitialShowFourthCondition(int value, int readyToMergeSlotCount, bool isInterstitialConditionsPanelActive) { return default; }  // 0x2054C88
	public static bool GetInterstitialShowFifthCondition(int value, float gameIdleTimer, bool maxIdleTimerCompleted, bool isInterstitialConditionsPanelActive) { return default; }  // 0x2054D28
	public static bool InterstitialBlockCondition() { return default; }  // 0x2054DD8
}
