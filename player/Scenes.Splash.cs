// Scene 0, the splash: the loading bar, the SDK start, the remote config with the default level
// tables (the LevelTablePropertiesScriptable assets), and the objects kept for the game scene.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildSplash()
        {
            GameObject canvas = Create("SplashCanvas");
            canvas.AddComponent<Canvas>();
            Image bar = Create("LoadingBar", canvas.transform).AddComponent<Image>();
            bar.type = Image.Type.Filled;
            TMP_Text text = Create("LoadingText", canvas.transform).AddComponent<TextMeshProUGUI>();
            SplashSceneLoadingBarController loading = canvas.AddComponent<SplashSceneLoadingBarController>();
            loading.loadingBarImage = bar;
            SetField(loading, "loadingText", text);

            GameObject remote = Create("RemoteConfig");
            LoadDefaultLevels defaults = remote.AddComponent<LoadDefaultLevels>();
            defaults.AllLevels = DefaultLevelTables();
            FirebaseRemoteController firebaseRemote = remote.AddComponent<FirebaseRemoteController>();
            firebaseRemote.LoadDefaultLevels = defaults;
            firebaseRemote.LoadRemoteLevels = remote.AddComponent<LoadRemoteLevels>();
            remote.AddComponent<RemoteConfigController>().RemoteConfigData = QualityRemoteConfig();
            remote.AddComponent<IARManager>();

            BuildAds();
            GameObject sdk = Create("Sdk");
            sdk.AddComponent<SdkManager>();
            sdk.AddComponent<FirebaseInit>();
            sdk.AddComponent<CrashlyticsInit>();
            sdk.AddComponent<AttPermissionRequest>();
            sdk.AddComponent<SystemInfoController>();
        }

        /// <summary>Sets a serialized private field, as the scene file does.</summary>
        public static void SetField(object target, string name, object value)
        {
            for (System.Type t = target.GetType(); t != null; t = t.BaseType)
            {
                var field = t.GetField(name, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly);
                if (field != null) { field.SetValue(target, value); return; }
            }
            throw new System.MissingFieldException(target.GetType().Name, name);
        }

        // The level tables shipped with the game: opened slots with starting coins, locked slots with
        // their price, an inactive slot and a rentable one; each table's target is a coin to make.
        private static List<LevelTablePropertiesScriptable> DefaultLevelTables()
        {
            var tables = new List<LevelTablePropertiesScriptable>();
            for (int index = 0; index < 3; index++)
            {
                var table = ScriptableObject.CreateInstance<LevelTablePropertiesScriptable>();
                table.name = "Table" + (index + 1);
                table.TableIndex = index;
                table.SlotCount = 8;
                table.TargetList = new List<Target> { new Target { TargetCoinIndex = 4 + index }, new Target { TargetCoinIndex = 5 + index } };
                table.SlotInitialValues = new List<SlotScriptable>
                {
                    Slot(SlotType.SlotOpened, 0, (1, 3), (2, 2)),
                    Slot(SlotType.SlotOpened, 0, (1, 2)),
                    Slot(SlotType.SlotOpened, 0, (2, 1), (1, 1)),
                    Slot(SlotType.SlotOpened, 0),
                    Slot(SlotType.SlotLocked, 100 * (index + 1)),
                    Slot(SlotType.SlotLocked, 250 * (index + 1)),
                    Slot(SlotType.SlotRentable, 0),
                    Slot(SlotType.SlotInactive, 0),
                };
                table.LevelThemeValue = 1 + index % 2;
                table.StartMoneyAmount = 200;
                table.FirstDealPrice = 10;
                table.SlotPriceMultiplier = 1.5f;
                table.MergeRewardMoney = 10;
                table.SlotPriceDiscountLimit = 5;
                table.StartDeleteCoinAfterLevelX = 6;
                table.DeleteCoinEveryXLevel = 3;
                table.NewCoinOpenRewardAmount = 20;
                table.MultiMergeRewardAmount = 2;
                table.MultiMergeRewardMultiplier = 1.5f;
                table.LastOpenedCoinDealMaxCount = 1;
                table.SecondToLastOpenedCoinDealMaxCount = 2;
                table.ThirdOpenedCoinDealMaxCount = 3;
                table.MinHighBoundForDealSystem = 2;
                table.MaxHighBoundForDealSystem = 4;
                table.MinLowBoundForDealSystem = 1;
                table.MaxLowBoundForDealSystem = 2;
                table.CanDealHiddenCoinAfterSlotX = 5;
                table.MaxHiddenCoinGroupCountWithDeal = 1;
                table.PercentageOfHiddenCoinDeal = 20;
                table.MaxHiddenCoinCountWithDeal = 2;
                table.LevelEndMinReward = 50;
                table.LevelEndTargetReward = 300;
                tables.Add(table);
            }
            return tables;
        }

        private static SlotScriptable Slot(SlotType type, float price, params (int coinIndex, int count)[] coins)
        {
            var slot = new SlotScriptable { slotType = type, SlotOpenPrice = price };
            foreach (var (coinIndex, count) in coins)
                slot.PlacedCoinsOnSlot.Add(new PlacedCoinsOnSlot { coinIndex = coinIndex, count = count, coinUsageType = CoinUsageType.InGameCoin });
            return slot;
        }
    }
}
