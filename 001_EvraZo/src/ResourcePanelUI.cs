/*
 * Keeps the coin and skip-coupon counters on screen in step with the stored values. It reads them
 * once in Awake, then reads them again whenever the matching update events arrive. It also bounces
 * the coupon background whenever the coupon count is updated.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ResourcePanelUI : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI MoneyText;
    [SerializeField] private TextMeshProUGUI SkipItsCouponText;
    [SerializeField] private Transform SkipItsCouponBackground;
    private void Awake()
    {
        MoneyText.text = MoneyManager.Instance.GetMoneyAmount().ToString();
        SkipItsCouponText.text = SkipItController.Instance.GetSkipItCouponCount().ToString();
    }
    private void OnEnable()
    {
        // The coupon event has two listeners, one for the text and one for the bounce; both are
        // removed in OnDisable and added again here.
        GameEventManager.Instance.Subscribe(EventTypes.UPDATE_MONEY_TEXT, OnUpdateMoneyText);
        GameEventManager.Instance.Subscribe(EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED, OnUpdateSkipItsCounterText);
        GameEventManager.Instance.Subscribe(EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED, HandleSkipItsActivation);
    }
    private void OnDisable()
    {
        GameEventManager.Instance.UnSubscribe(EventTypes.UPDATE_MONEY_TEXT, OnUpdateMoneyText);
        GameEventManager.Instance.UnSubscribe(EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED, OnUpdateSkipItsCounterText);
        GameEventManager.Instance.UnSubscribe(EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED, HandleSkipItsActivation);
    }
    private void OnUpdateMoneyText(object value)
    {
        SetMoneyText(0);
    }
    private void OnUpdateSkipItsCounterText(object value)
    {
        SetSkipItsCouponText(0);
    }
    private void HandleSkipItsActivation(object eventParameters)
    {
        // Snaps the background to 76% size, then bounces it back to full size over 0.5 seconds.
        SkipItsCouponBackground.transform.localScale = new Vector3(0.76f,0.76f,1);
        SkipItsCouponBackground.DOScale(Vector3.one, 0.5f).SetEase(Ease.InOutBounce);
    }
    /// <summary>
    /// The value argument is ignored in both setters. The text is always read again from
    /// MoneyManager and SkipItController, so it matches the stored amount whatever the event carries.
    /// </summary>
    public void SetMoneyText(float value)
    {
        MoneyText.text = MoneyManager.Instance.GetMoneyAmount().ToString();
    }
    public void SetSkipItsCouponText(float value)
    {
        SkipItsCouponText.text = SkipItController.Instance.GetSkipItCouponCount().ToString();
    }
}
