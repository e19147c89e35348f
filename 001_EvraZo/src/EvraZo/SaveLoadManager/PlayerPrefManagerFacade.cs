/*
 * Forwards saving and loading of an integer level number to an internal PlayerPrefManager.
 */
namespace EvraZo.SaveLoadManager
{
    public class PlayerPrefManagerFacade : IPlayerPrefManagerFacade
    {
        /// <summary>
        /// Must be assigned before either method runs, because both call through it directly.
        /// </summary>
        internal PlayerPrefManager PlayerPrefManager;
        public int LoadLevelProgress()
        {
            return PlayerPrefManager.LoadLevelProgress();
        }

        public void SaveLevelProgress(int level)
        {
            PlayerPrefManager.SaveLevelProgress(level);
        }
    }
}
