/// <summary>
/// Byte-backed energy modes: Closed, WithDealButton, or WithEveryDealedCoin.
/// </summary>
public enum EnergySystemType : byte
{
    Closed = 0,
    WithDealButton = 1,
    WithEveryDealedCoin = 2,
}
