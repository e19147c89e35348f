// The game scene's money and energy: the managers that hold them and the resource counters on the
// HUD (money and skip-it coupons).
using TMPro;
using UnityEngine;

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
        }
    }
}
