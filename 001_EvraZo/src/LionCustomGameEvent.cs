using System.Collections.Generic;
using LionStudios.Suite.Analytics.Events;
/// <summary>
/// Custom event class for Lion analytics event scheme.
/// </summary>
public class LionCustomGameEvent : LionGameEventBase
{
    /// <summary>
    /// Name of event we defined.
    /// </summary>
    public readonly string _eventName;

    public LionCustomGameEvent(string eventName, int value)
    {
        _eventName = eventName;
        additionalData = new Dictionary<string, object>() { { "value", value } };
    }

    public LionCustomGameEvent(string eventName, Dictionary<string, object> additionalData)
    {
        _eventName = eventName;
        this.additionalData = additionalData;
    }

    /// <summary>
    /// Return event name for adjust event scheme.
    /// </summary>
    public override string GetAdjustPayloadEventName()
    {
        return _eventName;
    }
}
