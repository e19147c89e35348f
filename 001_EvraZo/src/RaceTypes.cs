using System;
using System.Collections.Generic;
using UnityEngine;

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
