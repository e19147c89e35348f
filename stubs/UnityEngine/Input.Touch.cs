// Part of the Unity engine stand-in: the touches on the screen, fed by the start (a drag is one
// finger down, moving, then up).
namespace UnityEngine
{
    public static partial class Input
    {
        public static int touchCount { get { return touches.Count; } }

        /// <summary>The touches of the coming frame; none lifts every finger.</summary>
        public static void SetTouches(params Touch[] current)
        {
            touches.Clear();
            touches.AddRange(current);
            if (current.Length > 0) mousePosition = current[0].position;
        }
    }
}
