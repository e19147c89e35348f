/*
 * Saves any object as JSON in a file of the persistent data folder named after fileName, and loads
 * it back; LoadData returns default(T) when no such file was saved.
 */
using System.IO;
using UnityEngine;

namespace EvraZo.SaveLoadManager
{
    internal class DataManager
    {
        public void SaveData<T>(T gameData, string fileName)
        {
            File.WriteAllText(GetPath(fileName), JsonUtility.ToJson(gameData));
        }

        public T LoadData<T>(string fileName)
        {
            if (!File.Exists(GetPath(fileName)))
                return default(T);
            return JsonUtility.FromJson<T>(File.ReadAllText(GetPath(fileName)));
        }

        private string GetPath(string fileName)
        {
            return Path.Combine(Application.persistentDataPath, fileName + ".json");
        }
    }
}
