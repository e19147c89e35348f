/*
 * Drives the rewarded-ad button shown at a checkpoint. While enabled it bounces its label, shows
 * an icon for the current reward multiplier type, and hides itself when a new level starts. A
 * click goes to the base class's rewarded flow. On completion the current coin or skip-coupon
 * reward is multiplied and an optional callback runs.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using TMPro;
using Firebase;
using Firebase.RemoteConfig;
using LionStudios.Suite.Analytics;

public class CheckPointRewardMultiplierRewardedButton : RewardedAdButtonBase
{
    /// <summary>
    /// Set by callers; it is invoked only after the reward has been multiplied, and skipped when
    /// null.
    /// </summary>
    public UnityEngine.Events.UnityAction OnRewardedCompleteAction;

    [SerializeField]
    private Button rentRewardButton;
    [SerializeField]
    private Image rentRewardButtonImage;
    [SerializeField]
    private TextMeshProUGUI claimRewardButtonText;

    [Space(10)]
    [SerializeField]
    private Sprite rewardedAdSprite;
    [SerializeField]
    private Sprite skipItsCouponSprite;   

    private Tween bounceTween;
    private int lastRewardedCountForEvent = 0;
    protected void Start()
    {
        // Added in Start rather than OnEnable, so the click listener is registered once for the
        // object's lifetime.
        rentRewardButton.onClick.AddListener(OnRewardedButtonClicked);
    }
    private void OnEnable()
    {
        bounceTween = BounceHelper.BounceObject(text: claimRewardButtonText);
        // Hides the button once a new level starts, so it does not carry over; the listener is
        // removed again in OnDisable.
        GameEventManager.Instance.Subscribe(EventTypes.LEVEL_START, RewardButtonHandler);

        FetchAdIcon();

        // Snapshots the coupon count each time the button is shown.
        lastRewardedCountForEvent = SkipItController.Instance.GetSkipItCouponCount();
    }
    private void RewardButtonHandler(object parameters)
    {
        gameObject.SetActive(false);
    }
    private void OnDisable()
    {
        bounceTween.Kill();
        GameEventManager.Instance.UnSubscribe(EventTypes.LEVEL_START, RewardButtonHandler);
    }
    private void FetchAdIcon()
    {
        // Coins uses the rewarded-ad sprite and SkipItsCoupon uses the coupon sprite; any other
        // type leaves the current sprite unchanged.
        switch (GetCurrentRewardMultiplierType())
        {
            case EnumTypes.RewardMultiplierType.Coins:
                rentRewardButtonImage.sprite = rewardedAdSprite;
                break;
            case EnumTypes.RewardMultiplierType.SkipItsCoupon:
                rentRewardButtonImage.sprite = skipItsCouponSprite;
                break;
        }
    }

    public override void OnRewardedCompleted()
    {
        base.OnRewardedCompleted();
        SetActivity(false);

        // The multiplier type is read again here rather than taken from FetchAdIcon, so the reward
        // follows the type current at completion.
        switch (GetCurrentRewardMultiplierType())
        {
            case EnumTypes.RewardMultiplierType.Coins:
                RewardMultiplierResourceProvider.Instance.MultiplyCurrentReward(GetRewardCompletedMultiplier());
                break;
            case EnumTypes.RewardMultiplierType.SkipItsCoupon:
                RewardMultiplierResourceProvider.Instance.MultiplySkipItsReward(GetRewardCompletedMultiplier());
                break;
        }
        
        if (OnRewardedCompleteAction != null)
        {
            OnRewardedCompleteAction.Invoke();
        }
    }
    public override void OnRewardedDenied()
    {
        base.OnRewardedDenied();
    }
    public override void OnRewardedClosed()
    {
        base.OnRewardedClosed();
    }
    public override void OnRewardedButtonClicked()
    {
        base.OnRewardedButtonClicked();
    }
    private void SendRewardedRaiseEvent()
    {
        GameEventManager.Instance.Raise(GetRewardCompletedMultiplier(), EventTypes.REWARDED_AD_RECEIVED);
    }

    public void SetButtonTextValue(string value)
    {
        claimRewardButtonText.text = value;
    }
}
