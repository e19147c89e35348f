using System.Collections.Generic;
using UnityEngine;

public class FirebaseManager : MonoBehaviour
{
    private static FirebaseManager instance;
    public static FirebaseManager Instance { get { return instance; } }

    private void Awake()
    {
        instance = this;
    }

    public void SendEvent(Dictionary<string, object> parameters, string withEventName, Dictionary<string, object> additionalData, CustomEventDefinitions? definition = null)
    {
        Dictionary<string, object> values = new Dictionary<string, object>(parameters);
        if (additionalData != null)
            foreach (var item in additionalData)
                values[item.Key] = item.Value;
        ElreNix.Utils.FirebaseAnalytics.LogEvent(withEventName, values);
    }

    public void SendEventsWithForcedRevenue(CustomEventDefinitions definition, int revenueInCents, object parameters, Dictionary<string, object> additionalData, bool withRevenue)
    {
        Dictionary<string, object> values = new Dictionary<string, object>(additionalData);
        if (withRevenue)
            values["value"] = revenueInCents / 100.0;
        ElreNix.Utils.FirebaseAnalytics.LogEvent(definition.ToString(), values);
    }

    public void LogTutorialProgress(int step, bool completed)
    {
        ElreNix.Utils.FirebaseAnalytics.LogEvent("tutorial_progress", new Dictionary<string, object>() { { "step", step }, { "completed", completed } });
    }

    public static void LogEvent(string name)
    {
        Firebase.Analytics.FirebaseAnalytics.LogEvent(name);
    }

    public static void LogEvent(LionCustomGameEvent gameEvent)
    {
        ElreNix.Utils.FirebaseAnalytics.LogEvent(gameEvent.GetAdjustPayloadEventName(), gameEvent.additionalData ?? new Dictionary<string, object>());
    }
}
