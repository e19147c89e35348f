/// <summary>
/// Event payload that carries only the index of the removed coin.
/// </summary>
public class CoinRemovedFromGameEventParameters
{
    public int RemovedCoinIndex;
}
