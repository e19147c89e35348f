/*
 * Popup for a skip-coupon reward. SetCouponTextValue writes a count into the label, and
 * GetCouponSpawnPoint hands callers the transform where coupon effects start. Both the close and
 * claim buttons destroy the whole popup object.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Lofelt.NiceVibrations;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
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

    }


    private void Start()
    {

    }

    private void OnEnable()
    {
       
    }

    private void OnDisable()
    {
        
    }

    private void SetGiveableCouponCount(int value)
    {
        giveableSkipItCouponCount = value;
    }

    public void OnClickCloseButton()
    {
        DestroyPanel();
    }

    public void OnClickClaimButton()
    {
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
