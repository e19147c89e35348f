public class RestartEventParameters
{
	public bool CanSendInsterstitialEvent;
	public string InterType;
	public int InterCount;
	public RestartType RestartType;
}
