/*
 * Keeps the coin and skip-coupon counters on screen in step with the stored values. It reads them
 * once in Awake, then reads them again whenever the matching update events arrive. It also bounces
 * the coupon background whenever the coupon count is updated.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using static Constant;
using static EventEnum;

public class ResourcePanelUI : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI MoneyText;
    [SerializeField] private TextMeshProUGUI SkipItsCouponText;
    [SerializeField] private Transform SkipItsCouponBackground;
    private void Awake()
    {
        MoneyText.text = PlayerPrefsWrapper.GetMoney().ToString();
        SkipItsCouponText.text = PlayerPrefsWrapper.GetSkipItsCoupon().ToString();
    }
    private void Start()
    {
        // The coupon event has two listeners, one for the text and one for the bounce; both are
        // removed in OnDisable.
        EventManager.Instance.AddEventListener(EventTypes.UI.UpdateMoneyText, SetMoneyText);
        EventManager.Instance.AddEventListener(EventTypes.UI.UpdateSkipItsCounterText, SetSkipItsCouponText);
        EventManager.Instance.AddEventListener(EventTypes.UI.UpdateSkipItsCounterText, HandleSkipItsActivation);
    }
    private void OnDisable()
    {
        EventManager.Instance.RemoveEventListener(EventTypes.UI.UpdateMoneyText, SetMoneyText);
        EventManager.Instance.RemoveEventListener(EventTypes.UI.UpdateSkipItsCounterText, SetSkipItsCouponText);
        EventManager.Instance.RemoveEventListener(EventTypes.UI.UpdateSkipItsCounterText, HandleSkipItsActivation);
    }
    private void HandleSkipItsActivation(object eventParameters)
    {
        // Snaps the background to 76% size, then bounces it back to full size over 0.5 seconds.
        SkipItsCouponBackground.transform.localScale = new Vector3(0.76f,0.76f,1);
        SkipItsCouponBackground.DOScale(Vector3.one, 0.5f).SetEase(Ease.InOutBounce);
    }
    /// <summary>
    /// The value argument is ignored in both setters. The text is always read again from
    /// PlayerPrefsWrapper, so it matches the stored amount whatever the event carries.
    /// </summary>
    public void SetMoneyText(float value)
    {
        string parsedNumber = PlayerPrefsWrapper.GetMoney().ToString();
        MoneyText.text = parsedNumber;
    }
    public void SetSkipItsCouponText(float value)
    {
        string parsedNumber = PlayerPrefsWrapper.GetSkipItsCoupon().ToString();

        SkipItsCouponText.text = parsedNumber;
    }
}
