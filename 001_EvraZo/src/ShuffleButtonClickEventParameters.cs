public class ShuffleButtonClickEventParameters
{
	public ShuffleButtonType shuffleButtonType;
}
