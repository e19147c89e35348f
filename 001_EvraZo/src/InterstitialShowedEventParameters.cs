/// <summary>
/// Payload for a shown interstitial, holding its type string and its count.
/// </summary>
public class InterstitialShowedEventParameters
{
	public string InterType;

	public int InterCount;
}
