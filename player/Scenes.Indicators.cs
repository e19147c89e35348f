// The merge reward indicators: money and energy beside the merge and deal buttons, skip-it coupons
// on the HUD, and their world versions over the table; each shows its value and pops "+N" on a gain.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildIndicators()
        {
            Transform moves = GameObject.Find("MovesCanvas").transform;
            Transform gamePlay = GamePlayUIController.Instance.transform;
            Transform world = Create("WorldIndicators").transform;
            Indicator<MoneyIndicatorInCanvas, TextMeshProUGUI>("MoneyIndicator", moves, MergeRewardIndicatorTypes.MoneyIndicatorInCanvas);
            Indicator<EnergyIndicatorInCanvas, TextMeshProUGUI>("EnergyIndicator", moves, MergeRewardIndicatorTypes.EnergyIndicatorInCanvas);
            Indicator<SkipItCouponIndicatorInCanvas, TextMeshProUGUI>("SkipItCouponIndicator", gamePlay, MergeRewardIndicatorTypes.SkipItIndicatorInCanvas);
            Indicator<MoneyIndicatorInWorld, TextMeshPro>("MoneyIndicator", world, MergeRewardIndicatorTypes.MoneyIndicatorInWorld);
            Indicator<EnergyIndicatorInWorld, TextMeshPro>("EnergyIndicator", world, MergeRewardIndicatorTypes.EnergyIndicatorInWorld);
            Indicator<SkipItCouponIndicatorInWorld, TextMeshPro>("SkipItCouponIndicator", world, MergeRewardIndicatorTypes.SkipItIndicatorInWorld);
        }

        private static void Indicator<T, TText>(string name, Transform parent, MergeRewardIndicatorTypes type) where T : MergeRewardIndicatorBase where TText : TMP_Text
        {
            GameObject g = Create(name, parent);
            g.SetActive(false);
            g.AddComponent<TText>();
            T indicator = g.AddComponent<T>();
            SetField(indicator, "indicatorType", type);
            SetField(indicator, "indicatorText", g.GetComponent<TextMeshProUGUI>() ?? Create("Label", g.transform).AddComponent<TextMeshProUGUI>());
            SetField(indicator, "indicatorImage", Create("Icon", g.transform).AddComponent<Image>());
            g.SetActive(true);
        }
    }
}
