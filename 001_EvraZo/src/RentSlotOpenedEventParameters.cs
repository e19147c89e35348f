public class RentSlotOpenedEventParameters
{
	public int RentSlotIndex;
	public bool IsRewardedAdWatched;
	public RentButtonType RentFromWhere;
}
