/*
 * Forwards generic loading and saving of data by file name to a DataManagerFacade, with the file
 * name defaulting to "GameData".
 */
using UnityEngine;
using EvraZo.SaveLoadManager;
public class DataManagerFacadeAdapter : IDataManagerFacade
{
    private DataManagerFacade Facade = new DataManagerFacade();
    public T Load<T>(string fileName = "GameData")
    {
        return Facade.Load<T>(fileName);
    }
    public void Save(object data, string fileName = "GameData")
    {
        Facade.Save(data, fileName);
    }
}
