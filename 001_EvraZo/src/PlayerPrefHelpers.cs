/*
 * The PlayerPrefs keys of the race's saved state.
 */
public static class PlayerPrefHelpers
{
    public static string RaceCurrentRaceIndex = "RaceCurrentRaceIndex";
    public static string RaceActive = "RaceActive";
    public static string RaceStartDate = "RaceStartDate";
    public static string RaceEndDate = "RaceEndDate";
    public static string RaceNextRaceDate = "RaceNextRaceDate";
    public static string RaceTargetCoin = "RaceTargetCoin";
    public static string RaceTargetCoinFirst = "RaceTargetCoinFirst";
    public static string RaceRanking = "RaceRanking";
    public static string RaceLevelIndex = "RaceLevelIndex";
}
