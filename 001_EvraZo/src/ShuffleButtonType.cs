public enum ShuffleButtonType : int
{
	None = 0,
	MainUI = 1,
	NoMoreMoves = 2
}
