using UnityEngine;

[SelectionBase]
public class Tiles : MonoBehaviour
{
	public TileTypes TileType;
	public CarColors CarColor;
	public bool HasLocked;
	public GameObject InsideTileModel;
	public GameObject OutsideTileModel;
	public GameObject ExitTileModel;
	public Transform Cars;
	public Transform Walls;
	public Transform Obstacles;
	public GameObject Lock;
	public void SetTile() { }  // 0x21C364C
	private void ClearForSet() { }  // 0x21C375C
	private void ClearTile() { }  // 0x21C38BC
	public void SetTileByCodeName(string codeName) { }  // 0x21C2C40
	public string CreateCodeName() { return default; }  // 0x21C2EA0

	public enum TileTypes : int
	{
		Inside = 0,
		Outside = 1,
		Car = 2,
		Obstacle = 3,
		Exit = 4,
	}

	public enum CarColors : int
	{
		Blue = 0,
		Red = 1,
		Purple = 2,
		Orange = 3,
	}
}
