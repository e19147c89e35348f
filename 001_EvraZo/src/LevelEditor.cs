using System.Linq;
using UnityEditor;
using UnityEngine;

public class LevelEditor : MonoBehaviour
{
	private GameObject CreatedLevel;
	public GameObject SampleTile;
	public int HorizontalTileCount;
	public int VerticalTileCount;
	/// <summary>
	/// Lays a new grid of SampleTile copies, a unit apart, rows going down the z axis.
	/// </summary>
	private void CreateLevel()
	{
		if (CreatedLevel != null)
			Destroy(CreatedLevel);
		CreatedLevel = new GameObject("Level");
		CreatedLevel.transform.SetParent(transform, false);
		for (int y = 0; y < VerticalTileCount; y++)
			for (int x = 0; x < HorizontalTileCount; x++)
			{
				GameObject tile = Instantiate(SampleTile, CreatedLevel.transform);
				tile.name = "Tile_" + x + "_" + y;
				tile.transform.localPosition = new Vector3(x, 0, -y);
			}
	}
	/// <summary>
	/// Keeps the grid as a LevelData asset named after the sheet, which LevelGenerator loads.
	/// </summary>
	private void SaveLevel()
	{
		LevelData levelData = ScriptableObject.CreateInstance<LevelData>();
		levelData.HorizontalTileCount = HorizontalTileCount;
		levelData.VerticalTileCount = VerticalTileCount;
		levelData.LevelCodeNames = string.Join(",", CreatedLevel.GetComponentsInChildren<Tiles>().Select(tile => tile.CreateCodeName()));
		AssetDatabase.CreateAsset(levelData, "Assets/Resources/Levels/" + GetComponent<ReadGoogleSheet>().SheetName + ".asset");
	}
	/// <summary>
	/// SheetData holds the cells' code names row by row, separated by commas.
	/// </summary>
	public void SetLevelByGoogleSheet(string SheetData, int RowCount, int ColumnCount)
	{
		HorizontalTileCount = ColumnCount;
		VerticalTileCount = RowCount;
		CreateLevel();
		string[] codeNames = SheetData.Split(',');
		Tiles[] tiles = CreatedLevel.GetComponentsInChildren<Tiles>();
		for (int i = 0; i < tiles.Length; i++)
			tiles[i].SetTileByCodeName(codeNames[i]);
		SaveLevel();
	}
}
