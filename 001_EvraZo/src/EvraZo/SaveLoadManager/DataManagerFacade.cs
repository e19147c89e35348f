/*
 * Forwards generic save and load calls, each keyed by a file name that defaults to "GameData", to
 * an internal DataManager.
 */
namespace EvraZo.SaveLoadManager
{
    public class DataManagerFacade : IDataManagerFacade
    {
        /// <summary>
        /// Must be assigned before Save or Load is called, because both methods dereference it with
        /// no null check.
        /// </summary>
        internal DataManager DataManager;

        public void Save(object data, string fileName = "GameData")
        {
           DataManager.SaveData(data, fileName);
        }

        public T Load<T>(string fileName = "GameData")
        { 
           return  DataManager.LoadData<T>(fileName);
        }
    }
}
