public interface IPlayerPrefManagerFacade
{
	int LoadLevelProgress();

	void SaveLevelProgress(int level);
}
