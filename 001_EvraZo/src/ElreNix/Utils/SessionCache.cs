/*
 * What this session runs on, kept for the session: isDesktop is set on a desktop build.
 */
namespace ElreNix.Utils
{
    public static class SessionCache
    {
        public static bool isDesktop;
    }
}
