/*
 * Hides the free-coin button once skip-it coupons are in play, and swaps its image to the coupon
 * sprite when a positive count arrives.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class Free100CoinController : MonoBehaviour
{
    #region Variables

    [SerializeField] Sprite getFree100CoinWithRewardedAd;
    [SerializeField] Sprite getFree100CoinWithSkipIts;
    [SerializeField, Space(10f)] Image getFree100CoinImage;

    #endregion

    #region Unity Region

    void Awake()
    {
        GameEventManager.Instance.Subscribe(EventTypes.SKIPITS_SYSTEM_ACTIVATION, HandleSkipItsActivation);
        GameEventManager.Instance.Subscribe(EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED, HandleSkipItsCouponChange);
    }

    private void OnDisable()
    {
        GameEventManager.Instance.UnSubscribe(EventTypes.SKIPITS_SYSTEM_ACTIVATION, HandleSkipItsActivation);
        GameEventManager.Instance.UnSubscribe(EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED, HandleSkipItsCouponChange);
    }

    void HandleSkipItsActivation(object parameters)
    {
        var skipItsCoupon = ((SkipItsActivationEventParameters)parameters).SkipItsCouponCount;

        // The button stays visible only when both the passed coupon value and the stored count are
        // zero; any other combination hides it.
        if (skipItsCoupon == 0 && SkipItController.Instance.GetSkipItCouponCount() == 0)
        {
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void HandleSkipItsCouponChange(object parameters)
    {
        var coupon = ((SkipItsCouponAmountChangedEventParameters)parameters).SkipItsCouponCount;

        if(coupon > 0)
        {
            getFree100CoinImage.sprite = getFree100CoinWithSkipIts;

            gameObject.SetActive(false);
        }      
    }
    #endregion
}
