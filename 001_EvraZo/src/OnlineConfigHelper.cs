using Firebase.RemoteConfig;

// Reads a number from the remote config by its key's name.
public static class OnlineConfigHelper
{
	public enum Key
	{
		StoreCoinBoxOfferHighlightTimeInterval
	}

	public static float GetFloat(Key key)
	{
		return (float)FirebaseRemoteConfig.DefaultInstance.GetValue(key.ToString()).DoubleValue;
	}
}
