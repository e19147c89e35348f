// Stand-in for the Lion SDK's ad calls: the SDK service check, the ad-impression task and the ad
// revenue record (LionSdkService, LionSdkAnalyticsTask, AdRevenueItem, LionAnalytics.TrackAdRevenue);
// each analytics call is printed as one line.
public static class LionSdkService
{
    public static bool IsSdk() { return true; }
}

public class LionSdkAnalyticsTask
{
    private static LionSdkAnalyticsTask instance = new LionSdkAnalyticsTask();

    public static LionSdkAnalyticsTask Instance { get { return instance; } }

    public void SendAdImpression(string placement)
    {
        AnalyticsLine.Print("Lion", "ad_impression", "placement=" + placement);
    }
}

public class AdRevenueItem
{
    public readonly string Network;
    public readonly double Revenue;

    public AdRevenueItem(string network, double revenue) { Network = network; Revenue = revenue; }
}

public static partial class LionAnalytics
{
    public static void TrackAdRevenue(AdRevenueItem adRevenue)
    {
        AnalyticsLine.Print("Lion", "ad_revenue", "network=" + adRevenue.Network + " revenue=" + AnalyticsLine.Format(adRevenue.Revenue));
    }
}
