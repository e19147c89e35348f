/// <summary>
/// Level completion payload holding the level index and the level time as a float.
/// </summary>
public class LevelCompleteEventParameters
{
	public int LevelIndex;

	public float levelTime;
}
