/*
 * Build-wide switches: in production mode the remote config is fetched at start.
 */
public static class TagManager
{
    public static bool IsProductionMode = true;
}
