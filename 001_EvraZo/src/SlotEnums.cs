public enum SlotCoinType : byte
{
    LastOrder,
    MergeReward
}

public enum CoinDataType : byte
{
    Normal,
    Hidden
}

public enum RewardedAdCoinConditionTypes : byte
{
    None,
    EveryRoundStart
}

public enum MergeConditionType : byte
{
    EveryMergeStart,
    XSameCoin
}

public enum LogTableType : byte
{
    MergeSlotsSaveAndReload
}
