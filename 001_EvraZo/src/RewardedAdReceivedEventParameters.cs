public class RewardedAdReceivedEventParameters
{
	public string RewardedType;
	public int RewardedCount;
}
