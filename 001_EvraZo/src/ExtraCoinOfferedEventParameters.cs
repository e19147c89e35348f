/// <summary>
/// Plain data holder carrying a coin index, a coin count and a rewarded placement name for an extra
/// coin offer event.
/// </summary>
public class ExtraCoinOfferedEventParameters
{
	public int CoinIndex;

	public int CoinCount;

	public string RewardedPlacementName;
}
