// The ad objects: AdsManager with its rewarded, interstitial and banner parts, kept from the splash
// on into the game scene; and, in the game scene, the rewarded-ad buttons.
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildAds()
        {
            GameObject ads = Create("AdsManager");
            ads.SetActive(false);
            AdsManager manager = ads.AddComponent<AdsManager>();
            SetField(manager, "rewarded", Create("Rewarded", ads.transform).AddComponent<Rewarded>());
            SetField(manager, "interstitial", Create("Interstitial", ads.transform).AddComponent<Interstitial>());
            SetField(manager, "banner", Create("Banner", ads.transform).AddComponent<Banner>());
            ads.SetActive(true);
        }

        private static void BuildRewardedButtons()
        {
            GameObject canvas = Create("RewardedButtonsCanvas");
            canvas.AddComponent<Canvas>();

            GameObject doubleMoney = Create("EarnDoubleMoneyButton", canvas.transform);
            doubleMoney.SetActive(false);
            EarnDoubleMoneyButton earn = doubleMoney.AddComponent<EarnDoubleMoneyButton>();
            SetField(earn, "placementName", "EarnDoubleMoney");
            SetField(earn, "Get2xRewardButtonImage", doubleMoney.AddComponent<Image>());
            GameObject timerBackground = Create("TimerBackground", doubleMoney.transform);
            SetField(earn, "timerBackground", timerBackground.transform);
            SetField(earn, "timerImage", Create("TimerImage", timerBackground.transform).AddComponent<Image>());
            SetField(earn, "timerTextValue", Create("TimerText", timerBackground.transform).AddComponent<TextMeshProUGUI>());
            SetField(earn, "currentMultiplierText", Create("MultiplierText", doubleMoney.transform).AddComponent<TextMeshProUGUI>());
            SetField(earn, "WatchAndGet60secSprite", new Sprite { name = "WatchAndGet60sec" });
            SetField(earn, "YouGot60secSprite", new Sprite { name = "YouGot60sec" });
            doubleMoney.AddComponent<Button>().onClick.AddListener(earn.OnRewardedButtonClicked);
            EarnDoubleMoneyController earnController = doubleMoney.AddComponent<EarnDoubleMoneyController>();
            SetField(earnController, "get2xRewardImage", doubleMoney.GetComponent<Image>());
            SetField(earnController, "get2xRewardWithRewardedAd", new Sprite { name = "Get2xRewardWithRewardedAd" });
            SetField(earnController, "get2xRewardWithSkipIts", new Sprite { name = "Get2xRewardWithSkipIts" });
            doubleMoney.SetActive(true);

            GameObject free100 = Create("Free100CoinsButton", canvas.transform);
            free100.SetActive(false);
            Free100CoinController free100Controller = free100.AddComponent<Free100CoinController>();
            SetField(free100Controller, "getFree100CoinImage", free100.AddComponent<Image>());
            SetField(free100Controller, "getFree100CoinWithRewardedAd", new Sprite { name = "Free100CoinWithRewardedAd" });
            SetField(free100Controller, "getFree100CoinWithSkipIts", new Sprite { name = "Free100CoinWithSkipIts" });
            Free100CoinsButton free100Button = free100.AddComponent<Free100CoinsButton>();
            SetField(free100Button, "placementName", "Free100Coins");
            free100.AddComponent<Button>().onClick.AddListener(free100Button.OnRewardedButtonClicked);
            free100.SetActive(true);

            // The checkpoint panel's multiplier button and the checkpoint reward it multiplies.
            RewardMultiplierResourceProvider provider = Create("RewardMultiplierResourceProvider", canvas.transform).AddComponent<RewardMultiplierResourceProvider>();
            SetField(provider, "currentReward", 100f);
            SetField(provider, "skipItsReward", 1);
            GameObject checkPoint = Create("CheckPointRewardMultiplierButton", canvas.transform);
            checkPoint.SetActive(false);
            CheckPointRewardMultiplierRewardedButton multiplier = checkPoint.AddComponent<CheckPointRewardMultiplierRewardedButton>();
            SetField(multiplier, "placementName", "CheckPointRewardMultiplier");
            SetField(multiplier, "rentRewardButton", checkPoint.AddComponent<Button>());
            SetField(multiplier, "rentRewardButtonImage", checkPoint.AddComponent<Image>());
            SetField(multiplier, "claimRewardButtonText", Create("ClaimText", checkPoint.transform).AddComponent<TextMeshProUGUI>());
            SetField(multiplier, "rewardedAdSprite", new Sprite { name = "CheckPointRewardWithRewardedAd" });
            SetField(multiplier, "skipItsCouponSprite", new Sprite { name = "CheckPointRewardWithSkipIts" });
            BuildCoinOffers();
        }
    }
}
