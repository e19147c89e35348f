/// <summary>
/// Byte-backed reasons a coin is spawned, such as level creation, deal or merge.
/// </summary>
public enum CoinSpawnReason : byte
{
    ByCreatingLevel = 0,
    ByDeal = 1,
    ByShuffle = 2,
    AfterMerge = 3,
    ByOfferedRewardCoin = 4,
    ByClaimedRewardCoin = 5,
}
