using System;
using System.Collections.Generic;
using LionStudios.Suite.Analytics.Events;
using UnityEngine;

public enum OfferCoinType : byte
{
	None = 0,
	Normal = 1,
	Frozen = 2,
	Money = 3,
	Vibrate = 4,
	SkinCoin = 5,
	InGameCoin = 6
}

public class OnQuitEventParameters
{
	public OnQuitType QuitType;
}

public enum OnQuitType : byte
{
	None = 0,
	OnFocus = 1,
	OnLostFocus = 2,
	OnPause = 3,
	OnResume = 4,
	OnQuit = 5
}

public class OpenedSlotsFullnessEventParameters
{
	public float fullnessPercentage;
	public List<int> openedSlotsEmptyPointCountList;
}

public class PickUpCoinsEventParameters
{
	public int slotIndex;
}

[Serializable]
public class PlacedCoinsOnSlot
{
	[Range(-100f, 100f)]
	public int coinIndex;
	[Range(0f, 10f)]
	public int count;
	public CoinUsageType coinUsageType;
	[HideInInspector]
	public string guiid;

	public PlacedCoinsOnSlot() { }

	public PlacedCoinsOnSlot(CoinScript coin, SlotPlacePoint slotPlacePoint)
	{
		coinIndex = coin.Index + 1;
		count = 1;
		coinUsageType = coin.GetCoinUsageType();
		guiid = coin.Guid;
	}
}

[Serializable]
public class QuaternionDataType
{
	public float X;
	public float Y;
	public float Z;
	public float W;
}

public class RaceCurrentData
{
	public int PlayerId;
	public float SliderValue;
	public int Order;
	public int CurrentTarget;
}

[CreateAssetMenu(fileName = "RaceSettings", menuName = "Sample Studio/Create Race Settings")]
public class RaceSettings : ScriptableObject
{
	public int FirstRaceStartLevelIndex;
	public int NextRaceStartTimeHour;
}

[CreateAssetMenu(fileName = "RaceType_", menuName = "Sample Studio/Create Race Type")]
public class RaceTypes : ScriptableObject
{
	public int TargetCoinLimit;
	public int RaceTimeHour;
	public RaceTypes.RaceTargetTypes RaceTargetType;
	public List<RaceTypes.RewardData> RaceRewards;
	public int AiTargetX;
	public List<RaceTypes.AiData> AiDatas;

	[Serializable]
	public class AiData
	{
		public AnimationCurve Curve;
		public int TargetDiff;
	}

	[Serializable]
	public class RewardData
	{
		public RaceTypes.RaceRewardTypes RaceRewardType;
		public int Count;
	}

	public enum RaceRewardTypes : byte
	{
		COIN = 0,
		ENERGY = 1,
		SKIP_IT = 2
	}

	public enum RaceTargetTypes : byte
	{
		TARGET_COIN = 0,
		TIME = 1,
		NUMBER_OF_COMBO = 2,
		MOST_COMBO_TIME = 3,
		BEST_TARGET = 4
	}
}

public class RemoteConfig
{
	public int ToggleShadowForAll;
	public int ToggleShadowForVeryLowEnd;
	public int ToggleShadowForLowEnd;
	public int ToggleShadowForNormalLevel;
	public int ToggleShadowForHighEnd;
	public int QualityIndexForVeryLowEnd;
	public int QualityIndexForLowEnd;
	public int QualityIndexForNormalLevel;
	public int QualityIndexForHighEnd;
	public string AndroidRamValues;
	public float RenderScaleForVeryLowEnd;
	public float RenderScaleForLowEnd;
	public float RenderScaleForNormalLevel;
	public float RenderScaleForHighEnd;
	public int ToggleShadowForAllIOS;
	public int ToggleShadowForLowEndIOS;
	public int ToggleShadowForNormalLevelIOS;
	public int ToggleShadowForHighEndIOS;
	public int QualityIndexForLowEndIOS;
	public int QualityIndexForNormalLevelIOS;
	public int QualityIndexForHighEndIOS;
	public float RenderScaleForLowEndIOS;
	public float RenderScaleForNormalLevelIOS;
	public float RenderScaleForHighEndIOS;
	public string DefaultLevelOrder;
	public string CurrentLevelOrder;
}

[Serializable]
public class RemoteConfigData
{
	public string AbAndVariantName;
	public string ABName;
	public bool IsBannerActive;
	public bool IsRewardedAdsActive;
	public bool IsInterstitialActive;
	public bool IsRentAlwaysActive;
	public int[] ShopLandingAfterInter;
	public bool ShopLandingAtNewSession;
	public int DealHiddenCoinAfterSlotX;
	public int MaxHiddenCoinGroupCountWithDeal;
	public float PercentageOfHiddenCoinDeal;
	public int MaxHiddenCoinCountWithDeal;
	public bool SequentialTable;
	public bool RentAndShuffleWithoutRV;
	public bool CoinOfferBonus;
	public bool RaceActive;
	public bool RaceIconHead;
	public bool RaceSmallIsInCenter;
	public int RaceFirstStartTarget;
	public int RaceNextStartHourCount;
	public bool SkipItsActive;
	public int TutorialVersion;
	public int FreeShuffleUntilCoinX;
	public int FreeRentUntilCoinX;
	public bool HighlightRent;
	public bool HighLightButtons;
	public bool NoMoreMovePanel;
	public int CheckPointType;
	public bool GDPRActive;
	public EnergySetup EnergySetup;
	public BalanceData BalanceData;
	public InterstitialAdsSetup InterstitialAdsSetup;
	public bool InterShowAfterMerge;
	public RemoteTables RemoteAllTables;
}

[Serializable]
public class RemoteTables
{
	public List<TableRemoteData> TableDatas = new List<TableRemoteData>();
}

public enum RentButtonType : int
{
	None = 0,
	MainUI = 1,
	NoMoreMoves = 2
}

public class RentSlotAvailableEventParameters
{
	public int slotSystemIndex;
}

public class RentSlotClosedEventParameters
{
	public int RentSlotIndex;
}

public class RentSlotOpenedEventParameters
{
	public int RentSlotIndex;
	public bool IsRewardedAdWatched;
	public RentButtonType RentFromWhere;
}

public class RentSlotThrowCoinEventParameters
{
	public int RentSlotIndex;
}

public enum RentableSlotState : byte
{
	Buy = 0,
	Opened = 1
}

public class RestartEventParameters
{
	public bool CanSendInsterstitialEvent;
	public string InterType;
	public int InterCount;
	public RestartType RestartType;
}

public enum RestartType : byte
{
	NoMoreMoves = 3,
	None = 0,
	RestartFromTableStart = 1,
	RestartFromCheckpoint = 2
}

public enum RewardButtonType : byte
{
	Free = 0,
	WatchAd = 1,
	SkipIts = 2,
	None = 3
}

public class RewardedAdReceivedEventParameters
{
	public string RewardedType;
	public int RewardedCount;
}

public class RewardedEventParameters
{
	public RewardedEventParameters.RewardedEventTypes RewardedEventType;
	public int Level;
	public string Placement;
	public string Network;
	public AdErrorType ErrorType;
	public int RewardedCount;
	public string ErrorCode;

	public enum RewardedEventTypes : byte
	{
		LOAD = 0,
		SHOW = 1,
		CLICK = 2,
		END = 3,
		COLLECT = 4,
		FAIL = 5,
		FAIL_TO_LOAD = 6
	}
}

public enum SecenePassingWaitingReason : byte
{
	NONE = 0,
	FIRE_BASE = 1,
	BYTE_BREW = 2
}

public class ShuffleButtonClickEventParameters
{
	public ShuffleButtonType shuffleButtonType;
}

public enum ShuffleButtonType : int
{
	None = 0,
	MainUI = 1,
	NoMoreMoves = 2
}

public class ShuffleCompleteEventParameters
{
	public bool IsRewardedWatched;
}
