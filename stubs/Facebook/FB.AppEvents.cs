// Stand-in for the Facebook SDK's app events (Facebook.Unity.FB.LogAppEvent): each is printed as
// one line.
using System.Collections.Generic;

namespace Facebook.Unity
{
    public static partial class FB
    {
        public static void LogAppEvent(string logEvent, float? valueToSum = null, Dictionary<string, object> parameters = null)
        {
            AnalyticsLine.Print("Facebook", logEvent, ((valueToSum.HasValue ? "valueToSum=" + AnalyticsLine.Format(valueToSum.Value) + " " : "") + AnalyticsLine.Format(parameters)).Trim());
        }
    }
}
