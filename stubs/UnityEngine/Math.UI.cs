// Part of the Unity engine stand-in: the maths the camera and UI code calls (Vector4 for corner
// radii, Rect for an image's rectangle, Vector3.Normalize, Mathf.Min of several values).
namespace UnityEngine
{
    public partial struct Vector3
    {
        public void Normalize() { this = normalized; }
    }

    public static partial class Mathf
    {
        public static float Min(params float[] values)
        {
            float min = values[0];
            foreach (float v in values) if (v < min) min = v;
            return min;
        }
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ", " + w.ToString("F2") + ")"; }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }
}
