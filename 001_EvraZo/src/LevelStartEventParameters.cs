/// <summary>
/// Level start payload that carries only the level index.
/// </summary>
public class LevelStartEventParameters
{
	public int LevelIndex;
}
