// Stand-in for Lion Studios' analytics suite (LionStudios.Suite.Analytics and .Events): the event
// base the game's own events derive from, and the enums its calls take.
using System.Collections.Generic;

namespace LionStudios.Suite.Analytics.Events
{
    public enum ReceiptStatus
    {
        NoValidation,
        Valid,
        Invalid
    }

    public abstract class LionGameEventBase
    {
        public Dictionary<string, object> additionalData;

        public abstract string GetAdjustPayloadEventName();
    }
}
