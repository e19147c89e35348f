public class RentSlotClosedEventParameters
{
	public int RentSlotIndex;
}
