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
    }

    private void OnDisable()
    {
    }

    void HandleSkipItsActivation(object parameters)
    {
        var skipItsCoupon = (int)parameters;

        // The button stays visible only when both the passed coupon value and the stored count are
        // zero; any other combination hides it.
        if (skipItsCoupon == 0 && CurrentSkipItsCouponCount.Value == 0)
        {
        }
        else
        {
            gameObject.SetActive(false);
        }
    }

    void HandleSkipItsCouponChange(object parameters)
    {
        var coupon = (int)parameters;

        if(coupon > 0)
        {
            getFree100CoinImage.sprite = getFree100CoinWithSkipIts;

            gameObject.SetActive(false);
        }      
    }
    #endregion
}
