public static class SceneSingleton
{
    public static bool isTargetReached;
}
