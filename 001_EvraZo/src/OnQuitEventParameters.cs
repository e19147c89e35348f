public class OnQuitEventParameters
{
	public OnQuitType QuitType;
}
