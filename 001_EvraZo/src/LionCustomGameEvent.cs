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

    /// <summary>
    /// Return event name for adjust event scheme.
    /// </summary>
    public override string GetAdjustPayloadEventName()
    {
        return _eventName;
    }
}
