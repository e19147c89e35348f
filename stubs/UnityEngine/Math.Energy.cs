// Stand-in for the part of Unity's Mathf the energy countdown and the ad buttons' timers call (whole seconds left).
using System;

namespace UnityEngine
{
    public static partial class Mathf
    {
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
    }
}
