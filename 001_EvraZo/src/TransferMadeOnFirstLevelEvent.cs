/*
 * The analytics event sent when the first level's tutorial is finished: the number of moves it took.
 */
using System.Collections.Generic;
using LionStudios.Suite.Analytics.Events;

public class TransferMadeOnFirstLevelEvent : LionGameEventBase
{
    public int MoveAmount
    {
        get => (int)additionalData["move_amount"];
        set => additionalData = new Dictionary<string, object>() { { "move_amount", value } };
    }

    public override string GetAdjustPayloadEventName()
    {
        return "transfer_made_on_first_level";
    }
}
