using UnityEngine;
using Lofelt.NiceVibrations;

public class VibrationController : MonoBehaviour
{
    public static VibrationController Instance;

    public void Awake()
    {
        Instance = this;
    }

    public void Haptic(HapticPatterns.PresetType hapticType)
    {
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
