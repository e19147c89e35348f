public class LevelCompleteEventParameters
{
	public int LevelIndex;
}
