/// <summary>
/// Event payload that pairs a deal count with a spawnable coin count.
/// </summary>
public class DealEventParameters
{
    public int DealCount;

    public int SpawnableCoinCount;
}
