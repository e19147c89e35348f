/// <summary>
/// Event payload with a slot index and a flag for dropping to a different slot.
/// </summary>
public class DropCoinsEventParameters
{
    public int slotIndex;

    public bool ToDifferentSlot;
}
