// Stand-in for Unity's Camera: an orthographic view straight down on the table, world x/z mapping
// to screen x/y around the camera's position. Nothing is rendered.
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
    }

    public partial class Camera : Behaviour
    {
        public float orthographicSize = 10f;
        public static Camera main { get { return Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }
        private float PixelsPerUnit { get { return Screen.height / (2f * orthographicSize); } }
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 c = transform.position;
            return new Vector3(Screen.width / 2f + (p.x - c.x) * PixelsPerUnit, Screen.height / 2f + (p.z - c.z) * PixelsPerUnit, c.y - p.y);
        }
        public Ray ScreenPointToRay(Vector3 s)
        {
            Vector3 c = transform.position;
            return new Ray(new Vector3(c.x + (s.x - Screen.width / 2f) / PixelsPerUnit, c.y, c.z + (s.y - Screen.height / 2f) / PixelsPerUnit), Vector3.down);
        }
    }
}
