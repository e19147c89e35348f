/*
 * The times the interstitial conditions take, kept by the ad code: since the last ad was displayed
 * and since the last touch; the merges are counted anew from each ad. An interstitial is decided on
 * the five conditions: enough merges with enough time since the last ad, or the time limit since the
 * last ad passed while no slot can be merged and the player is idle.
 */
using EvraZo.SaveLoadManager;
using UnityEngine;

public partial class AdsManager
{
	private float lastAdShowTime;

	private float lastTouchTime;

	private void Update()
	{
		if (Input.GetMouseButtonDown(0))
		{
			this.lastTouchTime = Time.time;
		}
	}

	public void CountAdShow(bool isInterstitial)
	{
		this.lastAdShowTime = Time.time;
		GlobalVariables.GameData.Player.MergeCount = 0;
		if (isInterstitial)
		{
			GlobalVariables.GameData.Player.Inter_Count++;
		}
		else
		{
			GlobalVariables.GameData.Player.RV_Count++;
		}
		new DataManagerFacade().Save(GlobalVariables.GameData);
	}

	public bool IsInterstitialConditionsHold(bool isInterstitialConditionsPanelActive)
	{
		if (InterstitialConditions.InterstitialBlockCondition())
		{
			return false;
		}
		PlayerData player = GlobalVariables.GameData.Player;
		float passedTime = Time.time - this.lastAdShowTime;
		bool first = InterstitialConditions.GetInterstitialShowFirstCondition(player.Inter_Count, player.MergeCount, isInterstitialConditionsPanelActive);
		bool second = InterstitialConditions.GetInterstitialShowSecondCondition(player.Inter_Count, passedTime, isInterstitialConditionsPanelActive);
		bool third = InterstitialConditions.GetInterstitialShowThirdCondition(player.Inter_Count, passedTime, isInterstitialConditionsPanelActive);
		bool fourth = InterstitialConditions.GetInterstitialShowFourthCondition(player.Inter_Count, SlotController.Instance.GetReadyToMergeSlotCount(), isInterstitialConditionsPanelActive);
		bool fifth = InterstitialConditions.GetInterstitialShowFifthCondition(player.Inter_Count, Time.time - this.lastTouchTime, false, isInterstitialConditionsPanelActive);
		return (first && second) || (third && fourth && fifth);
	}
}
