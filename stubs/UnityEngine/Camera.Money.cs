// Stand-in for the part of Unity's Camera that the flying money calls: a world point in viewport
// space (0..1 across the screen), from the top view's screen point.
namespace UnityEngine
{
    public partial class Camera
    {
        public Vector3 WorldToViewportPoint(Vector3 p)
        {
            Vector3 s = WorldToScreenPoint(p);
            return new Vector3(s.x / Screen.width, s.y / Screen.height, s.z);
        }
    }
}
