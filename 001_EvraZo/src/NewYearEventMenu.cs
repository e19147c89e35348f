using UnityEngine;

// The new-year event's coupons, one count a slot, read again from PlayerPrefs on refresh.
public class NewYearEventMenu
{
    private static readonly NewYearEventMenu instance = new NewYearEventMenu();
    public static NewYearEventMenu Instance { get { return instance; } }

    public int[] NewyearCoupons = new int[3];

    public void GetNewyearCoupons(object parameter)
    {
        NewyearCoupons[0] = PlayerPrefs.GetInt(PLAYER_PREFS.NEW_YEAR_POINT_SLOT1.ToString());
        NewyearCoupons[1] = PlayerPrefs.GetInt(PLAYER_PREFS.NEW_YEAR_POINT_SLOT2.ToString());
        NewyearCoupons[2] = PlayerPrefs.GetInt(PLAYER_PREFS.NEW_YEAR_POINT_SLOT3.ToString());
    }
}
