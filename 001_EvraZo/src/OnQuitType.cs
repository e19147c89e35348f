public enum OnQuitType : byte
{
	None = 0,
	OnFocus = 1,
	OnLostFocus = 2,
	OnPause = 3,
	OnResume = 4,
	OnQuit = 5
}
