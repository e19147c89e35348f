// Stand-in for Unity's quality settings, lights and camera lens: no renderer; they keep the values
// set on them (the quality level, anti-aliasing, the frame rate, a light's shadows, the camera's focal length).
namespace UnityEngine
{
    public static partial class QualitySettings
    {
        private static int qualityLevel;
        public static int antiAliasing;
        public static int GetQualityLevel() { return qualityLevel; }
        public static void SetQualityLevel(int index) { qualityLevel = index; }
    }

    public static partial class Application
    {
        public static int targetFrameRate = -1;
    }

    public enum LightShadows { None, Hard, Soft }

    public partial class Light : Behaviour
    {
        public LightShadows shadows = LightShadows.Soft;
    }

    public partial class Camera
    {
        public float focalLength = 50f;
    }
}
