// Stand-in for the Unity engine's Mathf: the rounding member the ad buttons' timers call.
namespace UnityEngine
{
    public static partial class Mathf
    {
        public static int CeilToInt(float f) { return (int)System.Math.Ceiling(f); }
    }
}
