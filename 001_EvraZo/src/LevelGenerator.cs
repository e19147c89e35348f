using UnityEngine;

public class LevelGenerator : MonoBehaviour
{
	public static LevelGenerator Instance;
	public GameObject SampleTile;
	public LevelData LevelData;
	private GameObject CreatedLevel;
	private void Awake() { }  // 0x21C2794
	public void SetLevelData(string levelIndex) { }  // 0x21C2854
	public void GenerateLevel() { }  // 0x21C28D4
	public void OverrideLevel() { }  // 0x21C2CE0
}
