// Stand-in for the ByteBrew SDK's custom events, called from the global namespace: each event
// is printed as one line.
public class ByteBrewEvent
{
    public string Type;
    public string EventID;
}

public static partial class ByteBrew
{
    public static void NewCustomEvent(ByteBrewEvent[] events)
    {
        foreach (ByteBrewEvent e in events)
            AnalyticsLine.Print("ByteBrew", e.Type, e.Type == e.EventID ? "" : e.EventID);
    }
}
