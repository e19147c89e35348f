public class PickUpCoinsEventParameters
{
	public int slotIndex;
}
