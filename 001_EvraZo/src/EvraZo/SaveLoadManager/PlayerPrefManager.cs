/*
 * Keeps the reached level number in PlayerPrefs; loading it gives 0 before anything was saved.
 */
using UnityEngine;

namespace EvraZo.SaveLoadManager
{
    internal class PlayerPrefManager
    {
        private string _levelProgressionKey = "LevelProgression";

        public void SaveLevelProgress(int level)
        {
            PlayerPrefs.SetInt(_levelProgressionKey, level);
        }

        public int LoadLevelProgress()
        {
            return PlayerPrefs.GetInt(_levelProgressionKey, 0);
        }
    }
}
