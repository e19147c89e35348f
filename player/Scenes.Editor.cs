// The game scene's level editor (off until the level manager turns it on): it reads a sheet of
// tile code names and lays the grid of tiles; the level generator lays a saved level again.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        private static Transform BuildEditor()
        {
            GameObject prefabs = Create("EditorPrefabs");
            prefabs.SetActive(false);
            GameObject sampleTile = BuildSampleTile(prefabs.transform);

            GameObject editorObject = Create("LevelEditor");
            editorObject.SetActive(false);
            ReadGoogleSheet sheet = editorObject.AddComponent<ReadGoogleSheet>();
            sheet.API_Key = "";
            sheet.SheetID = "Levels";
            sheet.SheetName = "Level1";
            editorObject.AddComponent<LevelEditor>().SampleTile = sampleTile;

            Create("LevelGenerator").AddComponent<LevelGenerator>().SampleTile = sampleTile;
            return editorObject.transform;
        }

        private static GameObject BuildSampleTile(Transform parent)
        {
            GameObject tile = Create("SampleTile", parent);
            Tiles tiles = tile.AddComponent<Tiles>();
            tiles.InsideTileModel = Create("InsideTileModel", tile.transform);
            tiles.OutsideTileModel = Create("OutsideTileModel", tile.transform);
            tiles.ExitTileModel = Create("ExitTileModel", tile.transform);
            tiles.Cars = Create("Cars", tile.transform).transform;
            foreach (string color in System.Enum.GetNames(typeof(Tiles.CarColors))) Create(color, tiles.Cars);
            tiles.Walls = Create("Walls", tile.transform).transform;
            tiles.Obstacles = Create("Obstacles", tile.transform).transform;
            Create("Obstacle", tiles.Obstacles);
            tiles.Lock = Create("Lock", tile.transform);
            return tile;
        }
    }
}
