/// <summary>
/// Event payload that counts the empty opened and the empty rentable slot place points.
/// </summary>
public class EmptySlotCountEventParameters
{
    public int EmptyOpenedSlotPlacePointCount;

    public int EmptyRentableSlotPlacePointCount;
}
