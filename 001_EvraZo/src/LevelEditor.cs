using UnityEngine;

public class LevelEditor : MonoBehaviour
{
	private GameObject CreatedLevel;
	public GameObject SampleTile;
	public int HorizontalTileCount;
	public int VerticalTileCount;
	private void CreateLevel() { }  // 0x2054E7C
	private void SaveLevel() { }  // 0x2055120
	public void SetLevelByGoogleSheet(string SheetData, int RowCount, int ColumnCount) { }  // 0x205532C
}
