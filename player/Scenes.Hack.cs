// The cheat keys of the debug build: coin offers, deal, merge and energy (GameHackController), and
// the HUD's row of debug buttons: energy up and filled, skip-it coupons up and down, the coin offer
// and free money.
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildHack()
        {
            Create("GameHackController").AddComponent<GameHackController>();

            GamePlayUIController hud = GamePlayUIController.Instance;
            Transform row = Create("CheatButtons", hud.transform).transform;
            row.gameObject.AddComponent<HorizontalLayoutGroup>();
            HudButton("CheatEnergyButton", row, hud.OnClickCheatEnergyButton);
            HudButton("ConsumeEnergyButton", row, hud.OnClickConsumeEnergyButton);
            HudButton("CheatSkipItCouponButton", row, hud.OnClickCheatSkipItCouponButton);
            HudButton("ConsumeSkipItCouponButton", row, hud.OnClickConsumeSkipItCouponButton);
            HudButton("CoinOfferButton", row, hud.OnClickCoinOfferButton);
            HudButton("CheatMoneyButton", row, () => hud.OnClickMoneyButton(0f));
        }
    }
}
