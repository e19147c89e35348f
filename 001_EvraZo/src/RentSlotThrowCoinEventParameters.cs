public class RentSlotThrowCoinEventParameters
{
	public int RentSlotIndex;
}
