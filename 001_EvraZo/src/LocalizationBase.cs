// Looks up a localized text by its key; the game ships no translation table, so a key reads as itself.
public static class LocalizationBase
{
	public static string GetTranslation(string key)
	{
		return key;
	}
}
