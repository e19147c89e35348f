// The game scene's money and energy: the managers that hold them and the resource counters on the
// HUD (money and skip-it coupons).
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildMoney(GameObject managers)
        {
            managers.AddComponent<MoneyManager>();
            managers.AddComponent<EnergyController>();
            // The coupon counter reads SkipItController (issue 11's), placed here until its scene part is.
            managers.AddComponent<SkipItController>();

            GameObject canvas = Create("ResourceCanvas");
            canvas.tag = "Canvases";
            canvas.AddComponent<Canvas>();
            GameObject panel = Create("ResourcePanel", canvas.transform);
            panel.SetActive(false);
            ResourcePanelUI resources = panel.AddComponent<ResourcePanelUI>();
            SetField(resources, "MoneyText", Create("MoneyText", panel.transform).AddComponent<TextMeshProUGUI>());
            Transform couponBackground = Create("SkipItsCouponBackground", panel.transform).transform;
            SetField(resources, "SkipItsCouponBackground", couponBackground);
            SetField(resources, "SkipItsCouponText", Create("SkipItsCouponText", couponBackground).AddComponent<TextMeshProUGUI>());
            panel.SetActive(true);

            BuildMoneyVirtualController();
            BuildEnergySettingsPanel(canvas.transform);
        }

        // The debug energy panel (opened from the settings): a slider per energy setting and a reset.
        private static void BuildEnergySettingsPanel(Transform canvas)
        {
            GameObject panel = Create("EnergySettingsPanel", canvas);
            panel.SetActive(false);
            EnergySettingsPanel settings = panel.AddComponent<EnergySettingsPanel>();
            settings.MaxEnergyAmount = DebugSlider("MaxEnergyAmount", panel.transform, 1f, 100f, false, settings.OnMaxEnergyAmountChange);
            settings.RenewableEnergyAmount = DebugSlider("RenewableEnergyAmount", panel.transform, 0f, 100f, false, null);
            settings.RemainingMaxTimeToGiveEnergy = DebugSlider("RemainingMaxTimeToGiveEnergy", panel.transform, 1f, 600f, false, settings.OnRemainingTimeToGiveEnergyChange);
            settings.EnergySystemType = DebugSlider("EnergySystemType", panel.transform, 0f, 2f, false, settings.EnergySystemTypeChange);
            Button reset = Create("ResetButton", panel.transform).AddComponent<Button>();
            reset.onClick.AddListener(settings.OnResetButtonClicked);
        }

        // The flying money, energy and coupon icons: a prefab loaded from Resources, with its icon
        // prefabs and the points they fly to (the counters' places on the canvas).
        private static void BuildMoneyVirtualController()
        {
            GameObject prefabs = Create("MoneyVirtualPrefabs");
            prefabs.SetActive(false);
            GameObject controller = new GameObject("MoneyVirtualController", typeof(RectTransform));
            controller.transform.SetParent(prefabs.transform, false);
            controller.AddComponent<Canvas>();
            ((RectTransform)controller.transform).sizeDelta = new Vector2(1080f, 1920f);
            MoneyVirtualController virtuals = controller.AddComponent<MoneyVirtualController>();

            GameObject money = Create("MoneyVirtual", prefabs.transform);
            ConsumableMoneyVirtual moneyVirtual = money.AddComponent<ConsumableMoneyVirtual>();
            SetField(moneyVirtual, "moneyCountText", Create("Count", money.transform).AddComponent<TextMeshProUGUI>());
            SetField(virtuals, "moneyVirtualPrefab", moneyVirtual);
            SetField(virtuals, "energyVirtualPrefab", Create("EnergyVirtual", prefabs.transform).AddComponent<ConsumableEnergyVirtual>());
            SetField(virtuals, "skipItCouponVirtualPrefab", Create("SkipItCouponVirtual", prefabs.transform).AddComponent<ConsumableCouponVirtual>());
            SetField(virtuals, "spreadDistance", 50f);
            Transform moneyPoint = Create("MoneyPoint", controller.transform).transform;
            moneyPoint.localPosition = new Vector3(-400f, 900f, 0f);
            Transform energyPoint = Create("EnergyPoint", controller.transform).transform;
            energyPoint.localPosition = new Vector3(0f, -800f, 0f);
            Transform couponPoint = Create("SkipItCouponPoint", controller.transform).transform;
            couponPoint.localPosition = new Vector3(400f, 900f, 0f);
            SetField(virtuals, "moneyTransformPoint", moneyPoint);
            SetField(virtuals, "energyTransformPoint", energyPoint);
            SetField(virtuals, "skipItCouponTransformPoint", couponPoint);
            Resources.Register("Prefabs/MoneyVirtualController", controller);
        }
    }
}
