/*
 * Saving level progress does nothing, and loading it always returns 0.
 */
using UnityEngine;

namespace EvraZo.SaveLoadManager
{
    internal class PlayerPrefManager
    {
        private string _levelProgressionKey;

        public void SaveLevelProgress(int level)
        {
        }

        public int LoadLevelProgress()
        {
            return 0;
        }
    }
}
