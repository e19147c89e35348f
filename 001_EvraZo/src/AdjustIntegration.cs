/*
 * Starts the Adjust SDK in production with the serialized app token, and tracks revenue events and
 * store purchases. ProcessPurchase passes the purchase to ValidateAndTrackPurchase, which asks
 * ADJPurchase to verify the receipt. When the verification callback arrives, a revenue event is
 * sent unless verification failed, and the state is handed back so that EventManager gets the
 * purchase marked Valid, Invalid or NoValidation. The static Instance is set in Awake to the
 * component that awoke last.
 */
using System;
using com.adjust.sdk;
using com.adjust.sdk.purchase;
using LionStudios.Suite.Analytics.Events;
using UnityEngine;
using UnityEngine.Purchasing;

public class AdjustIntegration : MonoBehaviour
{
	private static AdjustIntegration instance;
	public static AdjustIntegration Instance { get { return instance; } }

	public const string Purchase = "purchase";

	[SerializeField] private string adjustAppToken;

	public int _iapTrackCounter;
	public int _initializedCount;

	private void Awake()
	{
		instance = this;
	}
	private void Start()
	{
		InitAdjust(adjustAppToken);
	}
	private void InitAdjust(string adjustAppToken)
	{
		Adjust.start(new AdjustConfig(adjustAppToken, AdjustEnvironment.Production));
	}
	public void AdjustFBInitialize()
	{
		Facebook.Unity.FB.Init(() => { });
	}
	public void AdjustEvent(string eventToken, string revenue)
	{
		AdjustEvent adjustEvent = new AdjustEvent(eventToken);
		// The revenue string is parsed with the invariant culture, so "4.99" reads as 4.99 under
		// any device locale; a string that is not a number throws.
		adjustEvent.setRevenue(double.Parse(revenue, System.Globalization.CultureInfo.InvariantCulture), "USD");
		Adjust.trackEvent(adjustEvent);
	}
	public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs purchaseEventArgs, int userEarnMoney, string purchaseName)
	{
		Product product = purchaseEventArgs.purchasedProduct;
		ValidateAndTrackPurchase(purchaseEventArgs, state => EventManager.Instance.SendIAPOnlyLion((float)product.metadata.localizedPrice, userEarnMoney, purchaseName, "shop",
			product.definition.id, product.transactionID,
			state == ADJPVerificationState.ADJPVerificationStatePassed ? ReceiptStatus.Valid : state == ADJPVerificationState.ADJPVerificationStateFailed ? ReceiptStatus.Invalid : ReceiptStatus.NoValidation,
			product.metadata.isoCurrencyCode));
		// Complete is returned at once, before the asynchronous verification callback has run.
		return PurchaseProcessingResult.Complete;
	}
	public void ValidateAndTrackPurchase(PurchaseEventArgs purchaseEventArgs, Action<ADJPVerificationState> resultCallback)
	{
		Product product = purchaseEventArgs.purchasedProduct;
		ADJPurchase.VerifyPurchase(product.definition.id, product.transactionID, product.receipt, (state, statusCode, message) =>
		{
			ADJPVerificationInfo info = new ADJPVerificationInfo() { StatusCode = statusCode, Message = message, VerificationState = state };
			// Only an explicit Failed state skips tracking; Passed and every other state still
			// send the revenue event.
			if (info.VerificationState != ADJPVerificationState.ADJPVerificationStateFailed)
			{
				AdjustEvent adjustEvent = new AdjustEvent(Purchase);
				adjustEvent.setRevenue((double)product.metadata.localizedPrice, product.metadata.isoCurrencyCode);
				adjustEvent.setTransactionId(product.transactionID);
				Adjust.trackEvent(adjustEvent);
			}
			resultCallback(state);
		});
	}
}
