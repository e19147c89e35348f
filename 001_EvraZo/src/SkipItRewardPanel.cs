/*
 * Popup for a skip-coupon reward. SetCouponTextValue writes a count into the label, and
 * GetCouponSpawnPoint hands callers the transform where coupon effects start. The claim button gives
 * the coupons (they fly to the counter); both the close and claim buttons destroy the whole popup object.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Lofelt.NiceVibrations;
using DG.Tweening;
using LionStudios.Suite.Analytics;
using UnityEngine.Events;


public class SkipItRewardPanel : MonoBehaviour
{
    [SerializeField]
    private Transform skipItBackground;

    [SerializeField] 
    private TextMeshProUGUI couponValueText = null;

    [SerializeField]
    private Transform CouponSpawnPoint = null;

    Tween popUpOpenTween;

    /// <summary>
    /// Starts at 1 and changes only through SetGiveableCouponCount.
    /// </summary>
    int giveableSkipItCouponCount = 1;
    public UnityAction<int> SetGiveableCouponCountAction;
    Tween giveCouponsTween;
    
    
    private void Awake()
    {
        SetGiveableCouponCountAction += SetGiveableCouponCount;
    }


    private void Start()
    {
        SetCouponTextValue(giveableSkipItCouponCount);
    }

    private void OnEnable()
    {
        skipItBackground.localScale = Vector3.zero;
        popUpOpenTween = skipItBackground.DOScale(Vector3.one, 0.5f).SetEase(Ease.InOutBounce);
    }

    private void OnDisable()
    {
        popUpOpenTween?.Kill();
        giveCouponsTween?.Kill();
    }

    private void SetGiveableCouponCount(int value)
    {
        giveableSkipItCouponCount = value;
        SetCouponTextValue(value);
    }

    public void OnClickCloseButton()
    {
        DestroyPanel();
    }

    public void OnClickClaimButton()
    {
        MoneyVirtualController.Instance.SpawnSkipItCouponVirtualAndSetForCanvas(CouponSpawnPoint, giveableSkipItCouponCount);
        SkipItController.Instance.ChangeSkipItCouponCount(giveableSkipItCouponCount);
        DestroyPanel();
    }

    public void SetCouponTextValue(int value)
    {
        couponValueText.text = value.ToString();
    }

    public Transform GetCouponSpawnPoint()
    {
        return CouponSpawnPoint;
    }

    /// <summary>
    /// Destroys the GameObject itself, so another reward needs a new instance of the popup.
    /// </summary>
    void DestroyPanel()
    {
        Destroy(this.gameObject);
    }
}
