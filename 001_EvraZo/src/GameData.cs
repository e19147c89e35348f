/*
 * Serializable root of saved game state: settings, player, game-settings and quality data, plus
 * release version, level number and money amount.
 */
using System;
using UnityEngine;

[Serializable]
public class GameData : BaseData
{
    [SerializeField] public SettingsData Settings;
    [SerializeField] public PlayerData Player;
    [SerializeField] public GameSettingsData GameSettingsData;
    [SerializeField] public QualityData QualityData;
    [SerializeField] public string ReleaseVersion;
    [SerializeField] public int LevelNumber;
    [SerializeField] public int UserMoneyAmount;

    /// <summary>
    /// The parameterless constructor creates Settings and QualityData, so a freshly built GameData,
    /// which VibrationController falls back to, can have its Settings read at once; Player and
    /// GameSettingsData stay null here.
    /// </summary>
    public GameData() { Settings = new SettingsData(); QualityData = new QualityData(); }
    public GameData(
        float freeCameraCameraMoveFactor,
        float freeCameraMoveFactor,
        Vector3 freeCameraPositionOffset,
        Vector3 freeCameraAngles,
        float freeCameraSpeed,
        Vector3 targetCameraPosOffset,
        Vector3 targetCameraLookOffset,
        float targetCameraFollowSpeed,
        float targeteCameraLookSpeed
    )
    {
    }
}
