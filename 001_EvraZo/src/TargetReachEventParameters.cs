/// <summary>
/// Counters and a flag sent when a target is reached; every count starts at zero and the flag
/// starts false.
/// </summary>
public class TargetReachEventParameters
{
    public bool HasUITargetReached;
    public int RentedCount;
    public int DealCount;
    public int MergeCount;
    public int ComboCount;
    public int ShuffleCount;
    public int X2IncomeCount;
    public int ExtraCoinCount;
    public int Free100CoinsCount;
    public int LevelEnd2xCount;
    public int CoinMoved;
    public int CoinWrongMove;
    public int NewTarget;
}
