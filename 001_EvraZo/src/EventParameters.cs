// The names ControlAndCheckManager listens by, for the game's EventTypes.
public static class EventParameters
{
    public const EventTypes EnergyRenew = EventTypes.ENERGY_RENEW;
    public const EventTypes EnergyRanOut = EventTypes.ENERGY_RAN_OUT;
    public const EventTypes Deal = EventTypes.DEAL;
    public const EventTypes CoinAddedToOffer = EventTypes.EXTRA_COIN_ADDED;
    public const EventTypes HasMergeableSlot = EventTypes.HAS_MERGEABLE_SLOT;
    public const EventTypes LevelInitComplete = EventTypes.LEVEL_INITIALIZATION_COMPLETE;
    public const EventTypes Shuffle = EventTypes.SHUFFLE_COMPLETE;
    public const EventTypes TransferComplete = EventTypes.TRANSFER_COMPLETE;
    public const EventTypes RentSlotOpen = EventTypes.RENT_SLOT_OPENED;
    public const EventTypes RentSlotThrow = EventTypes.RENT_SLOT_THROWN;
    public const EventTypes RentSlotClosed = EventTypes.RENT_SLOT_CLOSED;
    public const EventTypes ChangedState = EventTypes.TUTORIAL_STATE_CHANGED;
    public const EventTypes OpenSlot = EventTypes.SLOT_OPENED;
    public const EventTypes Merge = EventTypes.MERGE;
    public const EventTypes TableChanged = EventTypes.TABLE_CHANGED;
    public const EventTypes MoneyChanged = EventTypes.UPDATE_MONEY_TEXT;
}
