/// <summary>
/// Byte-backed coin usage kinds: in-game, transparent for ads, hidden, or None.
/// </summary>
public enum CoinUsageType : byte
{
    InGameCoin = 0,
    TransparentForAdsCoin = 1,
    HiddenCoin = 2,
    None = 3,
}
