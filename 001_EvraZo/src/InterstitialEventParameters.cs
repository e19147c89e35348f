/// <summary>
/// Interstitial ad event payload holding the event type, level, placement, network, count and error
/// code.
/// </summary>
public class InterstitialEventParameters
{
	public InterstitialEventParameters.InterstitialEventTypes InterstitalEventType;

	public int Level;

	public string Placement;

	public string Network;

	public int InterCount;

	public string ErrorCode;

	/// <summary>
	/// Byte-backed stages: load, show, click and end, plus failures to load and to display.
	/// </summary>
	public enum InterstitialEventTypes : byte
	{
		LOAD,

		SHOW,

		CLICK,

		END,

		FAILED_TO_LOAD,

		FAILED_TO_DISPLAY
	}
}
