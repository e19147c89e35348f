// PlayerPrefs keys named by their enum member.
public enum PLAYER_PREFS
{
    LAST_OPENED_COIN_NUMBER,
    NEW_YEAR_POINT_SLOT1,
    NEW_YEAR_POINT_SLOT2,
    NEW_YEAR_POINT_SLOT3
}
