/*
 * Singleton that plays haptic presets when vibration is enabled in the saved settings.
 */
using EvraZo.SaveLoadManager;
using UnityEngine;
using Lofelt.NiceVibrations;

public class VibrationController : MonoBehaviour
{
    public static VibrationController Instance;
    public bool IsVibrationActive = true;

    public void Awake()
    {
        Instance = this;
        // Keeps an already loaded GameData, otherwise loads it through DataManagerFacade, falling
        // back to a new GameData whose Settings exists.
        GlobalVariables.GameData ??= new DataManagerFacade().Load<GameData>() ?? new GameData();
        // The setting is copied once here, so later edits to Settings do not change
        // IsVibrationActive.
        IsVibrationActive = GlobalVariables.GameData.Settings.Vibration;
    }

    public void Haptic(HapticPatterns.PresetType hapticType)
    {
        if (IsVibrationActive)
            HapticPatterns.PlayPreset(hapticType);
    }

    public void SelectionHaptic()
    {
        Haptic(HapticPatterns.PresetType.Selection);
    }

    public void RigidImpactHaptic()
    {
        Haptic(HapticPatterns.PresetType.RigidImpact);
    }
}
