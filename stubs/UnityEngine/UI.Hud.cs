// Part of the Unity engine stand-in for the HUD's panels: the camera a canvas renders with (kept;
// nothing is rendered here).
namespace UnityEngine
{
    public partial class Canvas
    {
        public Camera worldCamera;
    }
}
