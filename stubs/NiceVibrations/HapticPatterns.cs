// Stand-in for Lofelt NiceVibrations' HapticPatterns: haptics are a device; the calls are accepted
// and do nothing.
namespace Lofelt.NiceVibrations
{
    public static class HapticPatterns
    {
        public enum PresetType { Selection, Failure, RigidImpact }

        public static void PlayPreset(PresetType presetType) { }
    }
}
