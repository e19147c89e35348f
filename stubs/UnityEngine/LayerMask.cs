// Part of the Unity engine stand-in: LayerMask, a set of layers kept as the bits of an int.
namespace UnityEngine
{
    public struct LayerMask
    {
        private int m_Mask;
        public int value { get { return m_Mask; } set { m_Mask = value; } }
        public static implicit operator int(LayerMask mask) { return mask.m_Mask; }
        public static implicit operator LayerMask(int mask) { return new LayerMask { m_Mask = mask }; }
    }
}
