// Rent a slot, shuffle and skip-its: the rent and shuffle buttons on the HUD, the coupon reward
// pop-up (hidden until a reward opens it), and the rentable state of each
// slot of the table prefab (its buy area with the in-world button, its opened area with place points
// and the close timer).
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildRent()
        {
            GameObject canvas = Create("RentShuffleCanvas");
            canvas.AddComponent<Canvas>();

            GameObject rent = Create("RentASlotButton", canvas.transform);
            rent.SetActive(false);
            RentASlotButton rentButton = rent.AddComponent<RentASlotButton>();
            SetField(rentButton, "placementName", "RentASlot");
            SetField(rentButton, "rentRewardButton", rent.AddComponent<Button>());
            SetField(rentButton, "rentRewardButtonImage", rent.AddComponent<Image>());
            SetField(rentButton, "rewardedAdSprite", new Sprite { name = "RentWithRewardedAd" });
            SetField(rentButton, "skipItsCouponSprite", new Sprite { name = "RentWithSkipIts" });
            SetField(rentButton, "freeAdSprite", new Sprite { name = "RentFree" });
            rent.SetActive(true);

            GameObject shuffle = Create("ShuffleButton", canvas.transform);
            shuffle.SetActive(false);
            ShuffleButton shuffleButton = shuffle.AddComponent<ShuffleButton>();
            SetField(shuffleButton, "placementName", "Shuffle");
            shuffle.AddComponent<Button>().onClick.AddListener(shuffleButton.OnRewardedButtonClicked);
            shuffle.SetActive(true);

            GameObject reward = Create("SkipItRewardPanel", canvas.transform);
            reward.SetActive(false);
            SkipItRewardPanel rewardPanel = reward.AddComponent<SkipItRewardPanel>();
            Transform background = Create("SkipItBackground", reward.transform).transform;
            SetField(rewardPanel, "skipItBackground", background);
            SetField(rewardPanel, "couponValueText", Create("CouponValue", background).AddComponent<TextMeshProUGUI>());
            SetField(rewardPanel, "CouponSpawnPoint", Create("CouponSpawnPoint", background).transform);
            Create("ClaimButton", background).AddComponent<Button>().onClick.AddListener(rewardPanel.OnClickClaimButton);
            Create("CloseButton", background).AddComponent<Button>().onClick.AddListener(rewardPanel.OnClickCloseButton);

            TableManager tables = Object.FindObjectOfType<TableManager>();
            var table = (TableController)typeof(TableManager).GetField("tableController", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(tables);
            foreach (SlotSystem system in table.GetSlotController().SlotSystems)
                BuildRentable(system.GetSlotRentable());
        }

        private static void BuildRentable(SlotRentable rentable)
        {
            GameObject buy = Create("BuyArea", rentable.transform);
            SetField(rentable, "BuyArea", buy.transform);
            SetField(rentable, "slotRentablebuyButton", buy.AddComponent<SlotRentableBuyButton>());
            SetField(rentable, "slotRentableDecorator", rentable.gameObject.AddComponent<SlotRentableDecorator>());
            GameObject opened = Create("OpenedArea", rentable.transform);
            SetField(rentable, "OpenedArea", opened.transform);
            var points = new List<SlotPlacePoint>();
            for (int p = 0; p < PointsInSlot; p++)
            {
                SlotPlacePoint point = Create("Point" + p, opened.transform).AddComponent<SlotPlacePoint>();
                point.SlotColumnCoinsParent = point.transform;
                point.transform.localPosition = new Vector3(0f, 0.15f * p, 1f - 0.2f * p);
                points.Add(point);
            }
            SetField(rentable, "slots", points);
            SetField(rentable, "CloseTimerText", Create("CloseTimer", opened.transform).AddComponent<TextMeshPro>());
        }
    }
}
