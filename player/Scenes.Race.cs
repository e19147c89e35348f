// The game scene's race and tutorial: the race manager with its race types and the race panel on
// the HUD, and the first level's tutorial with its steps and the table's tutorial hands.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildRaceAndTutorial(GameObject managers)
        {
            managers.AddComponent<GameManager>();
            BuildRace();
            BuildTutorial();
        }

        private static void BuildRace()
        {
            // The race canvas is under the race manager, which stays over scene loads.
            GameObject race = Create("RaceManager");
            race.SetActive(false);
            GameObject canvas = Create("RaceCanvas", race.transform);
            canvas.AddComponent<Canvas>();
            GameObject panel = Create("RacePanel", canvas.transform);
            panel.SetActive(false);
            RacePanel racePanel = panel.AddComponent<RacePanel>();
            racePanel.RaceStartPanel = Create("RaceStartPanel", panel.transform);
            racePanel.TimeText = Create("RaceTime", racePanel.RaceStartPanel.transform).AddComponent<TextMeshProUGUI>();
            racePanel.PlayerTexts = new List<TextMeshProUGUI>();
            racePanel.PlayerSliders = new List<Image>();
            for (int i = 0; i < 4; i++)
            {
                GameObject row = Create("RacePlayer" + (i + 1), racePanel.RaceStartPanel.transform);
                racePanel.PlayerTexts.Add(row.AddComponent<TextMeshProUGUI>());
                racePanel.PlayerSliders.Add(Create("Progress", row.transform).AddComponent<Image>());
            }
            racePanel.RaceEndedPanel = Create("RaceEndedPanel", panel.transform);
            racePanel.EndedOrderText = Create("RaceEndedOrder", racePanel.RaceEndedPanel.transform).AddComponent<TextMeshProUGUI>();
            Create("RaceCloseButton", panel.transform).AddComponent<Button>().onClick.AddListener(racePanel.OnClickCloseButton);

            RaceManager raceManager = race.AddComponent<RaceManager>();
            RaceSettings settings = ScriptableObject.CreateInstance<RaceSettings>();
            settings.FirstRaceStartLevelIndex = 3;
            settings.NextRaceStartTimeHour = 24;
            SetField(raceManager, "RaceSettings", settings);
            raceManager.RaceLevels = new List<RaceTypes> { RaceType(10, 24, 1f), RaceType(15, 24, 0.8f) };
            raceManager.OrderIconSprites = new List<Sprite>();
            for (int i = 0; i < 4; i++) raceManager.OrderIconSprites.Add(new Sprite { name = "RaceOrder" + (i + 1) });
            GameObject raceButton = Create("RaceButton", canvas.transform);
            raceManager.SmallOrder = raceButton.AddComponent<Image>();
            raceButton.AddComponent<Button>();
            raceManager.RacePanel = racePanel;
            race.SetActive(true);
        }

        private static RaceTypes RaceType(int targetCoinLimit, int raceTimeHour, float aiPace)
        {
            RaceTypes type = ScriptableObject.CreateInstance<RaceTypes>();
            type.TargetCoinLimit = targetCoinLimit;
            type.RaceTimeHour = raceTimeHour;
            type.RaceTargetType = RaceTypes.RaceTargetTypes.TARGET_COIN;
            type.RaceRewards = new List<RaceTypes.RewardData>
            {
                new RaceTypes.RewardData { RaceRewardType = RaceTypes.RaceRewardTypes.COIN, Count = 500 },
                new RaceTypes.RewardData { RaceRewardType = RaceTypes.RaceRewardTypes.ENERGY, Count = 10 },
                new RaceTypes.RewardData { RaceRewardType = RaceTypes.RaceRewardTypes.SKIP_IT, Count = 2 },
            };
            type.AiDatas = new List<RaceTypes.AiData>();
            for (int i = 0; i < 3; i++)
                type.AiDatas.Add(new RaceTypes.AiData { Curve = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(1f, aiPace - 0.1f * i)), TargetDiff = i });
            return type;
        }

        private static void BuildTutorial()
        {
            TableController table = (TableController)typeof(TableManager)
                .GetField("tableController", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                .GetValue(TableManager.Instance);
            table.MovementFromClickTutorialObject = TutorialHand("MovementFromClickTutorialHand", table.transform);
            table.MovementToClickTutorialObject = TutorialHand("MovementToClickTutorialHand", table.transform);
            table.OpenSlotTutorialObject = TutorialHand("OpenSlotTutorialHand", table.transform);

            GameObject tutorial = Create("TutorialController");
            tutorial.SetActive(false);
            TutorialController controller = tutorial.AddComponent<TutorialController>();
            TutorialSection<MovementFromClickSection>(controller.TutorialList1, tutorial, EventTypes.PICK_UP_COINS, v => TableManager.Instance.GetCurrentActiveTable().ActivationMovementFromClickTutorialObject(v));
            TutorialSection<MovementToClickSection>(controller.TutorialList1, tutorial, EventTypes.TRANSFER_COMPLETE, v => TableManager.Instance.GetCurrentActiveTable().ActivationMovementToClickTutorialObject(v));
            MergeButton merge = Object.FindObjectOfType<MergeButton>(true);
            DealButton deal = Object.FindObjectOfType<DealButton>(true);
            TutorialSection<MergeSection>(controller.TutorialList1, tutorial, EventTypes.MERGE, v => merge.ActivationTutorialHandParentCanvas(v, 0f));
            TutorialSection<DealSection>(controller.TutorialList1, tutorial, EventTypes.DEAL, v => deal.ActivationTutorialHandParentCanvas(v, 0f));
            TutorialSection<OpenSlotSection>(controller.TutorialList1, tutorial, EventTypes.SLOT_OPENED, v => TableManager.Instance.GetCurrentActiveTable().ActivationOpenSlotTutorialObject(v));
            TutorialSection<MovementFromClickSection>(controller.TutorialList2, tutorial, EventTypes.PICK_UP_COINS, v => TableManager.Instance.GetCurrentActiveTable().ActivationMovementFromClickTutorialObject(v));
            TutorialSection<MovementToClickSection>(controller.TutorialList2, tutorial, EventTypes.TRANSFER_COMPLETE, v => TableManager.Instance.GetCurrentActiveTable().ActivationMovementToClickTutorialObject(v));
            TutorialSection<OpenSlotSection>(controller.TutorialList2, tutorial, EventTypes.SLOT_OPENED, v => TableManager.Instance.GetCurrentActiveTable().ActivationOpenSlotTutorialObject(v));
            tutorial.SetActive(true);
        }

        private static Transform TutorialHand(string name, Transform table)
        {
            GameObject hand = Create(name, table);
            hand.SetActive(false);
            ClickWithHandController click = hand.AddComponent<ClickWithHandController>();
            click.HandPoint = Create("HandPoint", hand.transform);
            click.Hand = Create("Hand", hand.transform);
            return hand.transform;
        }

        private static void TutorialSection<T>(List<TutorialSectionBase> list, GameObject tutorial, EventTypes completeEvent, UnityEngine.Events.UnityAction<bool> hand) where T : TutorialSectionBase
        {
            T section = Create(typeof(T).Name, tutorial.transform).AddComponent<T>();
            section.CompleteEvent = completeEvent;
            if (hand != null) section.TutorialHandActivation.AddListener(hand);
            section.TutorialSectionList = list;
            list.Add(section);
        }
    }
}
