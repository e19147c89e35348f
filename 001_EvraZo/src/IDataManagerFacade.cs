/// <summary>
/// Saves and loads objects by file name; both default to "GameData", so a call with no name saves
/// or loads the same file.
/// </summary>
public interface IDataManagerFacade
{
	void Save(object data, string fileName = "GameData");

	T Load<T>(string fileName = "GameData");
}
