/*
 * Forwards saving and loading of an integer level number to an internal PlayerPrefManager.
 */
namespace EvraZo.SaveLoadManager
{
    public class PlayerPrefManagerFacade : IPlayerPrefManagerFacade
    {
        /// <summary>
        /// Created with the facade; both methods call through it directly.
        /// </summary>
        internal PlayerPrefManager PlayerPrefManager = new PlayerPrefManager();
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
