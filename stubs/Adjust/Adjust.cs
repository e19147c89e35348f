// Stand-in for the Adjust SDK (com.adjust.sdk) and its purchase-verification state: start and
// tracked events are printed as one line each.
using System.Collections.Generic;
using System.Globalization;

namespace com.adjust.sdk
{
    public enum AdjustEnvironment
    {
        Sandbox,
        Production
    }

    public class AdjustConfig
    {
        public readonly string appToken;
        public readonly AdjustEnvironment environment;

        public AdjustConfig(string appToken, AdjustEnvironment environment)
        {
            this.appToken = appToken;
            this.environment = environment;
        }
    }

    public class AdjustEvent
    {
        public readonly string eventToken;
        public double? revenue;
        public string currency;
        public string transactionId;
        public readonly List<KeyValuePair<string, object>> callbackParameters = new List<KeyValuePair<string, object>>();

        public AdjustEvent(string eventToken)
        {
            this.eventToken = eventToken;
        }

        public void setRevenue(double amount, string currency)
        {
            revenue = amount;
            this.currency = currency;
        }

        public void setTransactionId(string transactionId)
        {
            this.transactionId = transactionId;
        }

        public void addCallbackParameter(string key, string value)
        {
            callbackParameters.Add(new KeyValuePair<string, object>(key, value));
        }
    }

    public class AdjustAttribution
    {
        public string trackerName;
        public string network;
        public string campaign;
    }

    public static partial class Adjust
    {
        private static AdjustAttribution attribution;

        // An install that came through no tracker is organic; the attribution is known once the SDK has started.
        public static AdjustAttribution getAttribution()
        {
            return attribution;
        }

        public static void start(AdjustConfig adjustConfig)
        {
            attribution = new AdjustAttribution() { trackerName = "Organic", network = "Organic", campaign = "" };
            AnalyticsLine.Print("Adjust", "start", "appToken=" + adjustConfig.appToken + " environment=" + adjustConfig.environment);
        }

        public static void trackEvent(AdjustEvent adjustEvent)
        {
            string parameters = AnalyticsLine.Format(adjustEvent.callbackParameters);
            if (adjustEvent.revenue.HasValue)
                parameters += " revenue=" + adjustEvent.revenue.Value.ToString(CultureInfo.InvariantCulture) + " currency=" + adjustEvent.currency;
            if (adjustEvent.transactionId != null)
                parameters += " transactionId=" + adjustEvent.transactionId;
            AnalyticsLine.Print("Adjust", adjustEvent.eventToken, parameters.Trim());
        }
    }
}

namespace com.adjust.sdk.purchase
{
    public enum ADJPVerificationState
    {
        ADJPVerificationStatePassed,
        ADJPVerificationStateFailed,
        ADJPVerificationStateUnknown,
        ADJPVerificationStateNotVerified
    }
}

namespace com.adjust.sdk.purchase
{
    public static partial class ADJPurchase
    {
        // No store server stands behind this stand-in: a purchase without a receipt fails, one with a receipt stays not verified.
        public static void VerifyPurchase(string productId, string transactionId, string receipt, System.Action<ADJPVerificationState, int, string> callback)
        {
            AnalyticsLine.Print("Adjust", "verifyPurchase", "productId=" + productId + " transactionId=" + transactionId);
            if (string.IsNullOrEmpty(receipt))
                callback(ADJPVerificationState.ADJPVerificationStateFailed, 400, "no receipt");
            else
                callback(ADJPVerificationState.ADJPVerificationStateNotVerified, 0, "no verification server");
        }
    }
}
