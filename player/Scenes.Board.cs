// The game scene's board: the level and table managers, the table prefab (slots in their four
// states, each with its place points) and the coin prefab that the code instantiates, the coin
// spawner and the input that taps reach.
using System.Collections.Generic;
using TMPro;
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        public const int SlotOpenedLayer = 8, SlotLockedLayer = 9, SlotInactiveLayer = 10, SlotRentableLayer = 11, GroundLayer = 12;
        private const int SlotsOnTable = 8, PointsInSlot = 10;

        private static void BuildBoard(GameObject managers)
        {
            managers.AddComponent<Manager>();

            GameObject prefabs = Create("BoardPrefabs");
            prefabs.SetActive(false);
            CoinScript coin = BuildCoin(prefabs.transform);
            TableController table = BuildTable(prefabs.transform);
            GameObject level = Create("Level0", prefabs.transform);
            level.AddComponent<LevelSpecificProperties>();
            Resources.Register("Level/Level0", level);

            GameObject board = Create("Board");
            board.SetActive(false);
            LevelManager levelManager = board.AddComponent<LevelManager>();
            levelManager.LevelEditor = BuildEditor();
            levelManager.LevelResourcePaths = new List<string> { "Level/Level0", "Level/Level0", "Level/Level0" };
            levelManager.BuildTypeObjects = new List<GameObject>();
            levelManager.BuildType = LevelManager.BuildTypes.RELEASE;
            board.SetActive(true);

            CoinManagerOpened coinManager = board.AddComponent<CoinManagerOpened>();
            SetField(coinManager, "coinPrefab", coin);
            SpawnManager spawner = board.AddComponent<SpawnManager>();
            SetField(spawner, "spawnableCoin", coin);
            SetField(spawner, "underDealButtonPosition", Create("UnderDealButton", board.transform).transform);

            TableManager tables = board.AddComponent<TableManager>();
            SetField(tables, "tableController", table);
            Transform visual = Create("TableJustForVisual", prefabs.transform).transform;
            Create("TargetPoint", visual);
            SetField(tables, "tableJustForVisual", visual);
            SetField(tables, "firstTableSpawnPositionKontrol", Create("FirstTableKontrol", board.transform).transform);
            SetField(tables, "firstTableSpawnPositionVaryant", Create("FirstTableVaryant", board.transform).transform);
            SetField(tables, "distanceEveryTableBucket1", 14f);
            SetField(tables, "transitionDurationBetweenTables", 1f);

            InputManager input = board.AddComponent<InputManager>();
            input.SlotOpenedLayerMask = 1 << SlotOpenedLayer;
            input.SlotClosedLayerMask = 1 << SlotLockedLayer;
            input.SlotInactiveLayerMask = 1 << SlotInactiveLayer;
            input.SlotRentableLayerMask = 1 << SlotRentableLayer;
            input.GroundLayerMask = 1 << GroundLayer;
            board.AddComponent<UnityEngine.EventSystems.EventSystem>();
        }

        private static CoinScript BuildCoin(Transform parent)
        {
            GameObject g = Create("Coin", parent);
            g.AddComponent<MeshRenderer>();
            g.AddComponent<BoxCollider>();
            CoinScript coin = g.AddComponent<CoinScript>();
            coin.CoinMovement = g.AddComponent<CoinMovement>();
            coin.texts = new[] { Create("Number", g.transform).AddComponent<TextMeshPro>() };
            return coin;
        }

        private static TableController BuildTable(Transform parent)
        {
            GameObject g = Create("Table", parent);
            TableController table = g.AddComponent<TableController>();
            SlotController slots = g.AddComponent<SlotController>();
            SetField(table, "slotController", slots);
            table.TableMain = Create("TableMain", g.transform).transform;
            table.tableExtend = Create("TableExtend", g.transform).transform;
            table.BigSizeTableInitialPosition = Create("BigSize", g.transform).transform;
            table.MediumSizeTableInitialPosition = Create("MediumSize", g.transform).transform;
            table.SmallSizeTableInitialPosition = Create("SmallSize", g.transform).transform;
            slots.SlotSystems = new List<SlotSystem>();
            slots.RentableSlotSystems = new List<SlotSystem>();
            for (int i = 0; i < SlotsOnTable; i++)
            {
                SlotSystem slot = BuildSlot(g.transform, i);
                slot.transform.localPosition = new Vector3(-4.5f + 3f * (i % 4), 0f, i < 4 ? 3f : -3f);
                slots.SlotSystems.Add(slot);
            }
            return table;
        }

        private static SlotSystem BuildSlot(Transform parent, int index)
        {
            GameObject g = Create("Slot" + index, parent);
            SlotSystem system = g.AddComponent<SlotSystem>();
            system.SlotPlacePoint = Create("Coins", g.transform).AddComponent<SlotPlacePoint>();
            system.SlotPlacePoint.SlotColumnCoinsParent = system.SlotPlacePoint.transform;

            GameObject opened = SlotState(g.transform, "Opened", SlotOpenedLayer);
            SlotOpened slotOpened = opened.AddComponent<SlotOpened>();
            SlotOpenedDecorator openedDecorator = opened.AddComponent<SlotOpenedDecorator>();
            var points = new List<SlotPlacePoint>();
            for (int p = 0; p < PointsInSlot; p++)
            {
                SlotPlacePoint point = Create("Point" + p, opened.transform).AddComponent<SlotPlacePoint>();
                point.transform.localPosition = new Vector3(0f, 0.15f * p, 1f - 0.2f * p);
                points.Add(point);
            }
            SetField(slotOpened, "parentSlotSystem", system);
            SetField(slotOpened, "slotOpenedDecorator", openedDecorator);
            SetField(slotOpened, "slots", points);

            GameObject locked = SlotState(g.transform, "Locked", SlotLockedLayer);
            SlotLocked slotLocked = locked.AddComponent<SlotLocked>();
            SlotLockedDecorator lockedDecorator = locked.AddComponent<SlotLockedDecorator>();
            TextMeshPro price = Create("Price", locked.transform).AddComponent<TextMeshPro>();
            SetField(slotLocked, "slotLockedDecorator", lockedDecorator);
            SetField(slotLocked, "SlotLockedSpriteRenderer", locked.AddComponent<SpriteRenderer>());
            SetField(slotLocked, "PriceText", price);
            SetField(lockedDecorator, "PriceText", price);

            SlotInactive slotInactive = SlotState(g.transform, "Inactive", SlotInactiveLayer).AddComponent<SlotInactive>();
            GameObject rentable = SlotState(g.transform, "Rentable", SlotRentableLayer);
            SlotRentable slotRentable = rentable.AddComponent<SlotRentable>();
            SetField(slotRentable, "parentSlotSystem", system);

            SetField(system, "SlotOpened", slotOpened);
            SetField(system, "SlotLocked", slotLocked);
            SetField(system, "SlotInactive", slotInactive);
            SetField(system, "SlotRentable", slotRentable);
            return system;
        }

        private static GameObject SlotState(Transform parent, string name, int layer)
        {
            GameObject g = Create(name, parent);
            g.layer = layer;
            g.AddComponent<BoxCollider>().size = new Vector3(2.5f, 1f, 5f);
            g.SetActive(false);
            return g;
        }
    }
}
