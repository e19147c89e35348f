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
	/// <summary>
	/// Shows the model of the tile's type (a car of its colour, an obstacle, walls outside) and
	/// the lock when the tile is locked.
	/// </summary>
	public void SetTile()
	{
		ClearForSet();
		switch (TileType)
		{
			case TileTypes.Inside:
				InsideTileModel.SetActive(true);
				break;
			case TileTypes.Outside:
				OutsideTileModel.SetActive(true);
				Walls.gameObject.SetActive(true);
				break;
			case TileTypes.Car:
				InsideTileModel.SetActive(true);
				Cars.gameObject.SetActive(true);
				Cars.GetChild((int)CarColor).gameObject.SetActive(true);
				break;
			case TileTypes.Obstacle:
				InsideTileModel.SetActive(true);
				Obstacles.gameObject.SetActive(true);
				break;
			case TileTypes.Exit:
				ExitTileModel.SetActive(true);
				break;
		}
		Lock.SetActive(HasLocked);
	}
	private void ClearForSet()
	{
		InsideTileModel.SetActive(false);
		OutsideTileModel.SetActive(false);
		ExitTileModel.SetActive(false);
		Walls.gameObject.SetActive(false);
		Obstacles.gameObject.SetActive(false);
		Cars.gameObject.SetActive(false);
		foreach (Transform car in Cars)
			car.gameObject.SetActive(false);
		Lock.SetActive(false);
	}
	private void ClearTile()
	{
		TileType = TileTypes.Inside;
		CarColor = CarColors.Blue;
		HasLocked = false;
		SetTile();
	}
	/// <summary>
	/// A code name is three digits: the tile type, the car colour and 1 when locked, e.g. "211"
	/// is a locked red car.
	/// </summary>
	public void SetTileByCodeName(string codeName)
	{
		TileType = (TileTypes)(codeName[0] - '0');
		CarColor = (CarColors)(codeName[1] - '0');
		HasLocked = codeName[2] == '1';
		SetTile();
	}
	public string CreateCodeName()
	{
		return ((int)TileType).ToString() + (int)CarColor + (HasLocked ? "1" : "0");
	}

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
