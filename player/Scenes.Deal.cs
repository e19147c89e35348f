// The game scene's moves: the deal button (its price, energy area and tutorial hand) and the merge
// button (its tutorial hand and the transparent background over it) on their canvas.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildDeal(GameObject managers)
        {
            GameObject canvas = Create("MovesCanvas");
            canvas.tag = "Canvases";
            canvas.AddComponent<Canvas>();
            DealController dealController = managers.AddComponent<DealController>();
            managers.AddComponent<TransferController>();
            ControlAndCheckManager checks = managers.AddComponent<ControlAndCheckManager>();
            managers.AddComponent<CalculatedCoinList>();
            DealButton deal = BuildDealButton(canvas.transform);
            deal.GetComponent<Button>().onClick.AddListener(() => dealController.StartCoroutine(dealController.Deal()));
            MergeButton merge = BuildMergeButton(canvas.transform);
            merge.GetComponent<Button>().onClick.AddListener(() => SlotController.Instance.MergeAllMergeableSlots());
            SetField(checks, "dealButton", deal);
            SetField(checks, "mergeButton", merge);
        }

        private static DealButton BuildDealButton(Transform canvas)
        {
            GameObject g = Create("DealButton", canvas);
            g.SetActive(false);
            g.AddComponent<Button>();
            CanvasGroup group = g.AddComponent<CanvasGroup>();
            DealButton deal = g.AddComponent<DealButton>();
            SetField(deal, "dealButtonCanvasGroup", group);
            SetField(deal, "dealPriceText", Create("DealPrice", g.transform).AddComponent<TextMeshProUGUI>());
            Create("DealIcon", g.transform).AddComponent<Image>();
            GameObject energy = Create("EnergyArea", g.transform);
            SetField(deal, "energyAreaCanvasGroup", energy.AddComponent<CanvasGroup>());
            SetField(deal, "energyArea", energy.AddComponent<Image>());
            SetField(deal, "fillEnergyImage", Create("EnergyFill", energy.transform).AddComponent<Image>());
            SetField(deal, "energyAmountText", Create("EnergyAmount", energy.transform).AddComponent<TextMeshProUGUI>());
            SetField(deal, "energyDescriptionText", Create("EnergyDescription", energy.transform).AddComponent<TextMeshProUGUI>());
            SetField(deal, "energyImage", Create("EnergyIcon", energy.transform).AddComponent<Image>());
            GameObject hand = Create("DealTutorialHand", g.transform);
            hand.SetActive(false);
            SetField(deal, "tutorialHandParentCanvas", hand.AddComponent<TutorialHandParentCanvas>());
            GameObject background = Create("DealTutorialBackground", canvas);
            background.SetActive(false);
            SetField(deal, "tutorialTransparentBackgroundImage", background.transform);
            g.SetActive(true);
            return deal;
        }

        private static MergeButton BuildMergeButton(Transform canvas)
        {
            GameObject g = Create("MergeButton", canvas);
            g.SetActive(false);
            g.AddComponent<Button>();
            MergeButton merge = g.AddComponent<MergeButton>();
            SetField(merge, "mergeCanvasGroup", g.AddComponent<CanvasGroup>());
            GameObject hand = Create("MergeTutorialHand", g.transform);
            hand.SetActive(false);
            TutorialHandParentCanvas handCanvas = hand.AddComponent<TutorialHandParentCanvas>();
            SetField(handCanvas, "timeText", Create("Time", hand.transform).AddComponent<TextMeshProUGUI>());
            SetField(merge, "tutorialHandParentCanvas", handCanvas);
            GameObject background = Create("MergeTutorialBackground", canvas);
            background.SetActive(false);
            SetField(merge, "tutorialTransparentBackgroundImage", background.transform);
            g.SetActive(true);
            return merge;
        }
    }
}
