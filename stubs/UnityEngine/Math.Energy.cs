// Stand-in for the part of Unity's Mathf the energy countdown calls (whole seconds left).
using System;

namespace UnityEngine
{
    public static partial class Mathf
    {
        public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
    }
}
