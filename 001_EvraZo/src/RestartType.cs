public enum RestartType : byte
{
	NoMoreMoves = 3,
	None = 0,
	RestartFromTableStart = 1,
	RestartFromCheckpoint = 2
}
