// Stand-in for the GameAnalytics SDK: design and progression events, each printed as one line.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
    public enum GAProgressionStatus
    {
        Undefined = 0,
        Start = 1,
        Complete = 2,
        Fail = 3
    }

    public static partial class GameAnalytics
    {
        public static void NewDesignEvent(string eventName, IDictionary<string, object> customFields)
        {
            AnalyticsLine.Print("GameAnalytics", "design:" + eventName, AnalyticsLine.Format(customFields));
        }

        public static void NewProgressionEvent(GAProgressionStatus progressionStatus, string progression01)
        {
            AnalyticsLine.Print("GameAnalytics", "progression:" + progressionStatus, progression01);
        }
    }
}
