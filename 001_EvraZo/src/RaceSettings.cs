using UnityEngine;

[CreateAssetMenu(fileName = "RaceSettings", menuName = "Sample Studio/Create Race Settings")]
public class RaceSettings : ScriptableObject
{
	public int FirstRaceStartLevelIndex;
	public int NextRaceStartTimeHour;
}
