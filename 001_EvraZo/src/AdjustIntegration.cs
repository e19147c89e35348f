using System;
using com.adjust.sdk.purchase;
using UnityEngine;
using UnityEngine.Purchasing;

public class AdjustIntegration : MonoBehaviour
{
	private void Awake() { }  // 0x21C409C
	private void Start() { }  // 0x21C4108
	private void InitAdjust(string adjustAppToken) { }  // 0x21C4148
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEventArgs, int userEarnMoney, string purchaseName) { return default; }  // 0x21C42EC
	public void ValidateAndTrackPurchase(PurchaseEventArgs purchaseEventArgs, Action<ADJPVerificationState> resultCallback) { }  // 0x21C43C4
}
