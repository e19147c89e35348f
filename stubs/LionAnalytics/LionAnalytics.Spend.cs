// Stand-in for Lion analytics' virtual-currency spend event (spend_data, LionAnalytics.Spend,
// LionAnalyticsConstants.GAME/VIRTUAL): the call prints one line.
public static partial class LionAnalyticsConstants
{
    public const string GAME = "game";
    public const string VIRTUAL = "virtual";
}

public class spend_data
{
    public string _spend_currency;
    public float _spend_amount;
    public string _spend_reason;
    public string _spend_category;
    public string _spend_screen;
}

public static partial class LionAnalytics
{
    public static void Spend(spend_data spend)
    {
        AnalyticsLine.Print("Lion", "spend", "currency=" + spend._spend_currency + " amount=" + spend._spend_amount + " reason=" + spend._spend_reason + " category=" + spend._spend_category + " screen=" + spend._spend_screen);
    }
}
