// The coin offer's "watch an ad" badge over a slot (its cooldown ring and ad icon), the normal and
// frozen offers' reward counts and the frozen offer's ice block, and the coin
// kinds each slot of the table prefab spawns offered coins from, and each slot's offer: after a merge
// of X same coins it offers (chance 100) the kind of reward its type says, the types taking turns.
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private const int CoinKinds = 12;
        private static readonly OfferCoinType[] SlotOfferTypes = { OfferCoinType.Vibrate, OfferCoinType.Frozen, OfferCoinType.Money, OfferCoinType.Normal };

        private static void BuildCoinOffers()
        {
            GameObject badge = Create("FreeAdController", SpawnManager.Instance.transform);
            badge.SetActive(false);
            GameObject icon = Create("FreeAdIcon", badge.transform);
            FreeAdIcon freeAdIcon = icon.AddComponent<FreeAdIcon>();
            SetField(freeAdIcon, "placementName", "ExtraCoinOffer");
            icon.AddComponent<Button>().onClick.AddListener(freeAdIcon.OnRewardedButtonClicked);
            FreeAdController controller = badge.AddComponent<FreeAdController>();
            controller.freeAdIcon = freeAdIcon;
            SetField(controller, "timerImage", Create("TimerImage", badge.transform).AddComponent<Image>());
            SetField(controller, "rewardedIcon", Create("RewardedIcon", icon.transform).transform);
            SetField(controller, "skipItCouponIcon", Create("SkipItCouponIcon", icon.transform).transform);
            SpawnManager.Instance.FreeAdIconController = controller;

            foreach (CoinOfferUIBase ui in new CoinOfferUIBase[] { Create("NormalCoinOfferUI", SpawnManager.Instance.transform).AddComponent<NormalCoinOfferUI>(),
                Create("NewFrozenCoinOfferUI", SpawnManager.Instance.transform).AddComponent<NewFrozenCoinOfferUI>() })
            {
                ui.RAdsRewardCoinItemUI = new CoinOfferUIBase.RewardCoinItemUI { RewardQuantityText = Create("RewardQuantityText", ui.transform).AddComponent<TextMeshProUGUI>() };
                ui.rewardedAdsDataController = new CoinOfferUIBase.RewardedAdsDataController();
            }
            GameObject frozen = Create("FrozenCoinOfferMesh", SpawnManager.Instance.transform);
            FrozenCoinOfferMesh mesh = frozen.AddComponent<FrozenCoinOfferMesh>();
            SetField(mesh, "FrozenMeshParent", Create("FrozenMesh", frozen.transform).transform);
            SetField(mesh, "FrozenSmokeParticle", Create("FrozenSmokeParticle", frozen.transform).AddComponent<ParticlePlayer>());
            mesh.whiteBGImage = Create("WhiteBGImage", frozen.transform).transform;
            frozen.SetActive(false);
            SpawnManager.Instance.FrozenCoinOfferMesh = mesh;

            var table = (TableController)typeof(TableManager).GetField("tableController", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(TableManager.Instance);
            foreach (SlotSystem slot in table.GetSlotController().SlotSystems)
            {
                slot.CoinSpawnerSlot.CoinScriptables = new List<CoinInfo>();
                for (int i = 0; i < CoinKinds; i++) slot.CoinSpawnerSlot.CoinScriptables.Add(new CoinInfo { coinIndex = i });
                slot.offerSlotCoinConditionGiveChanceOperator = 100;
                var offer = new CoinInfo.OfferCondition { MergeConditionType = MergeConditionType.XSameCoin, GiveBonusChance = 100 };
                offer.offer.offerType = SlotOfferTypes[table.GetSlotController().SlotSystems.IndexOf(slot) % SlotOfferTypes.Length];
                offer.offer.bonusMoney = 2;
                var slotCoinInfo = new CoinInfo();
                slotCoinInfo.OfferReward.offerConditions.Add(offer);
                SetField(slot.GetSlotOpened(), "coinInfo", slotCoinInfo);
            }
        }
    }
}
