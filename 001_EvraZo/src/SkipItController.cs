/*
 * Keeps a count of skip-it coupons in PlayerPrefs and reports each change through
 * GameEventManager, with the latest awakened instance reachable through the static Instance. Awake
 * loads the stored count before Start reads the remote-config flag, so the activation event
 * carries the saved count.
 */
using UnityEngine;
public class SkipItController : MonoBehaviour
{
	public static SkipItController Instance { get { return instance; } }
	private static SkipItController instance;
	[SerializeField]
	private int skipItCouponCount;
	private bool isSkipItActive;
	private void Awake() { instance = this; InitializeSkipItCouponCount(); }
	private void Start() { InitializeSkipItsActive(); }
	private void InitializeSkipItsActive()
	{
		isSkipItActive = GlobalVariables.FirebaseRemoteConfigData.SkipItsActive;
		GameEventManager.Instance.Raise(new SkipItsActivationEventParameters { IsSkipItsSystemActive = isSkipItActive, SkipItsCouponCount = skipItCouponCount }, EventTypes.SKIPITS_SYSTEM_ACTIVATION);
	}
	public bool IsSkipItActive() { return isSkipItActive; }
	private void InitializeSkipItCouponCount() { skipItCouponCount = PlayerPrefs.GetInt("SkipItCouponCount", 0); }
	public void ChangeSkipItCouponCount(int value)
	{
		// The value is added as given, so a negative value spends coupons: 3 stored plus -1 saves
		// and reports 2.
		skipItCouponCount += value;
		PlayerPrefs.SetInt("SkipItCouponCount", skipItCouponCount);
		GameEventManager.Instance.Raise(new SkipItsCouponAmountChangedEventParameters { IsSkipItsSystemActive = isSkipItActive, SkipItsCouponCount = skipItCouponCount }, EventTypes.SKIPITS_COUPON_AMOUNT_CHANGED);
	}
	public int GetSkipItCouponCount() { return skipItCouponCount; }
	/// <summary>
	/// True when the count is at least the value, for example 2 coupons and a value of 2.
	/// </summary>
	public bool HasAmountSkipItCoupon(int value) { return skipItCouponCount >= value; }
	public int GetSkipItPack1CouponAmount() { return 0; }
	public int GetSkipItPack2CouponAmount() { return 0; }
}
