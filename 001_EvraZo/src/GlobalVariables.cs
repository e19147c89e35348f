/*
 * Holds process-wide static state that any script can read or change without a reference: loaded
 * game and remote-config data, the current level and restart details, held slot, consent-popup
 * flag and scene-waiting reason, plus coin-animation and earning tuning values.
 */
using UnityEngine.SceneManagement;

public static class GlobalVariables
{
    public static GameData GameData;
    public static RemoteConfig RemoteConfig;
    public static RemoteConfigData FirebaseRemoteConfigData;
    public static int StartingLevelFromSettingsPanel;
    public static SlotBase HoldedSlotBase;
    /// <summary>
    /// These initializers are defaults only; any script may overwrite them at runtime. Fields
    /// without an initializer start as null, zero, false or the enum's zero value.
    /// </summary>
    public static float RentSlotCloseTimerInitialValue = 1.5f;
    public static float TargetUIImageMovementDuration = 1;
    public static float CoinMovementTimeWithoutTransition = 1f;
    public static float CoinTransitionHeight = 5f;
    public static CoinTransitionSpeedType CoinTransitionSpeed = CoinTransitionSpeedType.Normal;
    public static int CoinTransitionDelay = 0;
    public static float EarningMoneyMultiplierValue = 1.0f;
    public static LevelValuesVirtual CurrentLevelData;
    public static bool IsRestarted;
    public static RestartType RestartType;
    public static string FirebaseInstallationToken;
    public static bool IsGDPRPopupOpen;
    public static SecenePassingWaitingReason WaitingReason = SecenePassingWaitingReason.NONE;
}
