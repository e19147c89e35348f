public class ShuffleCompleteEventParameters
{
	public bool IsRewardedWatched;
}
