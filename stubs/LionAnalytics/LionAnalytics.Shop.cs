// Stand-in for Lion analytics' event calls of the shop (LionAnalytics.InvokeAnalyticsEvent, D_Clicked,
// GameEvent; LionAnalyticsEvent with its fluent setters; LionAnalyticsConstants): each call prints
// one line.
using System.Collections.Generic;

public static partial class LionAnalyticsConstants
{
    public const string F_Rewarded = "F_Rewarded";
    public const string Rewarded = "Rewarded";
}

public class LionAnalyticsEvent
{
    public readonly string EventName;
    public readonly List<KeyValuePair<string, object>> Parameters = new List<KeyValuePair<string, object>>();

    public LionAnalyticsEvent(string eventName) { EventName = eventName; }

    public static LionAnalyticsEvent Create(string eventName) { return new LionAnalyticsEvent(eventName); }

    public LionAnalyticsEvent WithAdType(string adType) { return With("ad_type", adType); }
    public LionAnalyticsEvent WithAdNetwork(string adNetwork) { return With("ad_network", adNetwork); }
    public LionAnalyticsEvent WithAdUnitId(string adUnitId) { return With("ad_unit_id", adUnitId); }
    public LionAnalyticsEvent WithFixedRewarded(int amount) { return With("reward", amount); }

    private LionAnalyticsEvent With(string key, object value)
    {
        Parameters.Add(new KeyValuePair<string, object>(key, value));
        return this;
    }
}

public class LionClickedEvent
{
    public class AdditionalData { public string placement; }

    public readonly AdditionalData additional = new AdditionalData();
}

public static partial class LionAnalytics
{
    // The placement of an ad is named after the event that asks for it.
    public static string InvokeAnalyticsEvent(string eventName)
    {
        AnalyticsLine.Print("Lion", eventName, "");
        return eventName;
    }

    public static LionClickedEvent D_Clicked(string buttonName)
    {
        AnalyticsLine.Print("Lion", "clicked", "button=" + buttonName);
        return new LionClickedEvent();
    }

    public static void GameEvent(LionAnalyticsEvent gameEvent)
    {
        AnalyticsLine.Print("Lion", gameEvent.EventName, AnalyticsLine.Format(gameEvent.Parameters));
    }
}
