using UnityEngine;
public class SkipItController : MonoBehaviour
{
	public static SkipItController Instance { get { return instance; } }
	private static SkipItController instance;
	[SerializeField]
	private int skipItCouponCount;
	private bool isSkipItActive;
	private void Awake() { instance = this; }
	private void Start() { }
	private void InitializeSkipItsActive() { }
	public bool IsSkipItActive() { return false; }
	private void InitializeSkipItCouponCount() { }
	public void ChangeSkipItCouponCount(int value) { }
	public int GetSkipItCouponCount() { return 0; }
	public bool HasAmountSkipItCoupon(int value) { return false; }
	public int GetSkipItPack1CouponAmount() { return 0; }
	public int GetSkipItPack2CouponAmount() { return 0; }
}
