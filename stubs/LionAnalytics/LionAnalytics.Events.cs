// Stand-in for Lion analytics' custom-event call (LionAnalytics.LogEvent): printed as one line.
using LionStudios.Suite.Analytics.Events;

public static partial class LionAnalytics
{
    public static void LogEvent(LionGameEventBase gameEvent)
    {
        AnalyticsLine.Print("Lion", gameEvent.GetAdjustPayloadEventName(), AnalyticsLine.Format(gameEvent.additionalData));
    }
}
