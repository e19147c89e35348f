using UnityEngine;

/// <summary>
/// Scriptable asset holding horizontal and vertical tile counts and a level code names string.
/// </summary>
public class LevelData : ScriptableObject
{
	public int HorizontalTileCount;

	public int VerticalTileCount;

	public string LevelCodeNames;
}
