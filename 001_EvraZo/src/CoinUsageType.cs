/// <summary>
/// Byte-backed coin usage kinds: in-game, transparent for ads, hidden, or None.
/// </summary>
public enum CoinUsageType : byte
{
    InGameCoin = 0,
    TransparentForAdsCoin = 1,
    HiddenCoin = 2,
    None = 3,
    FROZEN_COIN_OFFER_NORMAL_COIN = 4,
    FROZEN_COIN_OFFER_SPECIAL_COIN = 5,
    FROZEN_COIN_OFFER_CLAIMED_COIN = 6,
}
