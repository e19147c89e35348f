using Firebase.Analytics;

public static class FirebaseEvents
{
	public static void RAd_Capping()
	{
		FirebaseAnalytics.LogEvent("RAd_Capping");
	}

	public static void IAd_Capping()
	{
		FirebaseAnalytics.LogEvent("IAd_Capping");
	}
}
