/*
 * Save ignores its arguments, and LoadData always returns default(T) whatever file is named.
 */
namespace EvraZo.SaveLoadManager
{
    internal class DataManager
    {
        public void SaveData<T>(T gameData, string fileName)
        {

        }

        public T LoadData<T>(string fileName)
        {
            return default(T);

        }
    }
}
