using LionStudios.Suite.Analytics.Events;

public class RewardedEventParameters
{
	public RewardedEventParameters.RewardedEventTypes RewardedEventType;
	public int Level;
	public string Placement;
	public string Network;
	public AdErrorType ErrorType;
	public int RewardedCount;
	public string ErrorCode;

	public enum RewardedEventTypes : byte
	{
		LOAD = 0,
		SHOW = 1,
		CLICK = 2,
		END = 3,
		COLLECT = 4,
		FAIL = 5,
		FAIL_TO_LOAD = 6
	}
}
