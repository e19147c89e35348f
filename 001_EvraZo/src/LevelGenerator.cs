using System.Linq;
using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
	public static LevelGenerator Instance;
	public GameObject SampleTile;
	public LevelData LevelData;
	private GameObject CreatedLevel;
	private void Awake()
	{
		Instance = this;
	}
	public void SetLevelData(string levelIndex)
	{
		LevelData = Resources.Load<LevelData>("Levels/Level" + levelIndex);
	}
	/// <summary>
	/// Lays the LevelData's grid of tiles again, each set from its code name.
	/// </summary>
	public void GenerateLevel()
	{
		if (CreatedLevel != null)
			Destroy(CreatedLevel);
		CreatedLevel = new GameObject("Level");
		CreatedLevel.transform.SetParent(transform, false);
		string[] codeNames = LevelData.LevelCodeNames.Split(',');
		for (int y = 0; y < LevelData.VerticalTileCount; y++)
			for (int x = 0; x < LevelData.HorizontalTileCount; x++)
			{
				GameObject tile = Instantiate(SampleTile, CreatedLevel.transform);
				tile.name = "Tile_" + x + "_" + y;
				tile.transform.localPosition = new Vector3(x, 0, -y);
				tile.GetComponent<Tiles>().SetTileByCodeName(codeNames[y * LevelData.HorizontalTileCount + x]);
			}
	}
	/// <summary>
	/// Writes the generated level's tiles, as they stand now, back into the LevelData.
	/// </summary>
	public void OverrideLevel()
	{
		LevelData.LevelCodeNames = string.Join(",", CreatedLevel.GetComponentsInChildren<Tiles>().Select(tile => tile.CreateCodeName()));
	}
}
