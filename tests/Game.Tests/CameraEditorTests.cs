using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class CameraEditorTests : GameTestBase
    {
        private static void Run(string line) { Program.Execute(line, Console.Out); }
        private static GameObject Inactive(string name) { return Engine.AllGameObjects().First(g => g.name == name); }

        [Fact]
        public void DragPansTheCameraWithinItsBounds()
        {
            LoadGameScene();

            Transform parent = Commands.Find("CameraParent").transform;
            Run("drag 900 1200 0 -100");
            Assert.Equal(10f, parent.position.z, 3);
            Assert.InRange(Camera.main.transform.position.z, 0.1f, 9.9f);
            Engine.Run(3f);
            Assert.Equal(10f, Camera.main.transform.position.z, 3);

            Run("drag 100 1200 0 100");
            Assert.Equal(10f, parent.position.z, 3);

            Run("drag 900 1200 0 100");
            Engine.Run(3f);
            Assert.Equal(-10f, Camera.main.transform.position.z, 3);
            Assert.Equal(0f, Camera.main.transform.position.x, 3);
        }

        [Fact]
        public void PinchZoomsByTheChangeInTheFingersSpreadOnly()
        {
            LoadGameScene();
            CameraFollow follow = Commands.Find("FreeCamera").GetComponent<CameraFollow>();
            Touch first = new Touch { position = new Vector2(700, 1000), phase = TouchPhase.Began };
            Touch second = new Touch { position = new Vector2(300, 1000), phase = TouchPhase.Began };
            Input.SetTouches(first, second);
            Engine.Frame();
            first.phase = second.phase = TouchPhase.Moved;
            for (int i = 1; i <= 15; i++)
            {
                // The fingers close from 400 to 300 pixels apart, then rest there.
                first.position = new Vector2(700 - 10 * Math.Min(i, 5), 1000);
                second.position = new Vector2(300 + 10 * Math.Min(i, 5), 1000);
                Input.SetTouches(first, second);
                Engine.Frame();
            }
            Input.SetTouches();
            Assert.Equal(2f, follow.ZoomOutOffsetCurrent, 3);
        }

        [Fact]
        public void FollowProPresetKeepsUpWithATargetMovingSideways()
        {
            FollowCameraPro preset = ScriptableObject.CreateInstance<FollowCameraPro>();
            Transform target = new GameObject("Target").transform, camera = new GameObject("Camera").transform;
            target.position = new Vector3(0f, 0f, 10f);
            for (int step = 0; step < 300; step++)
            {
                target.position += new Vector3(0.05f, 0f, 0f);
                preset.UpdateCamera(target, camera, null, 1f / 60f);
            }
            Assert.InRange(Vector3.Distance(target.position, camera.position), 0f, 2f);
        }

        [Fact]
        public void DebugPanelSlidersMoveTheCameraAndSetTheCoinControls()
        {
            LoadGameScene();
            Inactive("CameraSettingsPanel").SetActive(true);
            Assert.Equal("20", Commands.Find("PosY/Value").GetComponent<Text>().text);

            Run("drag PosY 50");
            Run("drag RotY 125");
            Engine.Run(2f);
            Assert.Equal("26", Commands.Find("PosY/Value").GetComponent<Text>().text);
            Assert.Equal(26f, Camera.main.transform.position.y, 1);
            Assert.Equal(90f, Camera.main.transform.eulerAngles.y, 1);

            Inactive("ControlSettingsPanel").SetActive(true);
            Run("drag CoinTransitionHeight 100");
            Run("drag CoinTransitionSpeedType 500");
            Assert.Equal(7f, GlobalVariables.CoinTransitionHeight, 3);
            Assert.Equal(CoinTransitionSpeedType.Slow, GlobalVariables.CoinTransitionSpeed);

            Assert.True(Commands.Click("ResetButton"));
            Assert.Equal(5f, GlobalVariables.CoinTransitionHeight, 3);
            Assert.Equal(CoinTransitionSpeedType.Normal, GlobalVariables.CoinTransitionSpeed);
        }

        [Fact]
        public void CallReadsTheSheetIntoTheEditorsGridAndTheGeneratorLaysItAgain()
        {
            string sheets = Path.Combine(DataDir, "sheets");
            Directory.CreateDirectory(sheets);
            File.WriteAllText(Path.Combine(sheets, "Level1.json"),
                "{\"range\": \"Level1!A1:C2\", \"majorDimension\": \"ROWS\", \"values\": [[\"000\", \"211\", \"410\"], [\"100\", \"300\", \"030\"]]}");
            Environment.SetEnvironmentVariable("GAME_SHEET_DIR", sheets);
            try
            {
                LoadGameScene();
                GameObject editor = Commands.Find("LevelEditor");
                Run("call LevelEditor ReadGoogleSheet.ReadSheet");
                Engine.Run(0.1f);

                Tiles[] laid = editor.GetComponentsInChildren<Tiles>();
                Assert.Equal(6, laid.Length);
                Assert.True(Commands.Find("LevelEditor/Level/Tile_1_0/Cars/Red").activeInHierarchy);
                Assert.True(Commands.Find("LevelEditor/Level/Tile_1_0/Lock").activeInHierarchy);
                Assert.Null(Commands.Find("LevelEditor/Level/Tile_0_0/Lock"));

                Run("call LevelGenerator LevelGenerator.SetLevelData 1");
                Run("call LevelGenerator LevelGenerator.GenerateLevel");
                List<string> again = LevelGenerator.Instance.GetComponentsInChildren<Tiles>().Select(t => t.CreateCodeName()).ToList();
                Assert.Equal(new[] { "000", "211", "410", "100", "300", "030" }, again);
                Assert.Equal(laid.Select(t => t.transform.localPosition), LevelGenerator.Instance.GetComponentsInChildren<Tiles>().Select(t => t.transform.localPosition));
            }
            finally
            {
                Environment.SetEnvironmentVariable("GAME_SHEET_DIR", null);
            }
        }

        [Fact]
        public void TypingALevelNumberReloadsTheGameAtThatTableWithNoException()
        {
            LoadGameScene();
            StringWriter output = new StringWriter();
            TextWriter console = Console.Out;
            Console.SetOut(output);
            try { Run("type LevelNumberInput 2"); LoadGameScene(); }
            finally { Console.SetOut(console); }

            Assert.Equal(2, LevelManager.Instance._levelIndex);
            Assert.DoesNotContain("EXCEPTION", output.ToString());
        }

        [Fact]
        public void CircleOutlineStacksOffsetCopiesOfTheMesh()
        {
            GameObject label = new GameObject("Label");
            label.AddComponent<Text>();
            CircleOutline outline = label.AddComponent<CircleOutline>();
            outline.effectDistance = new Vector2(2f, -2f);
            VertexHelper mesh = new VertexHelper();
            List<UIVertex> quad = new[] { 0, 1, 2, 2, 3, 0 }.Select(i => new UIVertex { position = new Vector3(i % 2, i / 2, 0f) }).ToList();
            mesh.AddUIVertexTriangleStream(quad);

            outline.ModifyMesh(mesh);

            List<UIVertex> shaped = new List<UIVertex>();
            mesh.GetUIVertexStream(shaped);
            Assert.Equal(12, shaped.Count);
            Assert.Equal(quad.Select(v => v.position), shaped.Take(6).Select(v => v.position));
            Assert.Equal(quad.Select(v => v.position + new Vector3(2f, -2f, 0f)), shaped.Skip(6).Select(v => v.position));
        }
    }
}
