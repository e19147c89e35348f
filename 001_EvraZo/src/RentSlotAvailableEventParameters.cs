public class RentSlotAvailableEventParameters
{
	public int slotSystemIndex;
}
