/*
 * Forwards generic save and load calls, each keyed by a file name that defaults to "GameData", to
 * an internal DataManager.
 */
namespace EvraZo.SaveLoadManager
{
    public class DataManagerFacade : IDataManagerFacade
    {
        /// <summary>
        /// Created with the facade; Save and Load both call through it.
        /// </summary>
        internal DataManager DataManager = new DataManager();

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
