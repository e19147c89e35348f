public static class Constants
{
    public const float REWARDED_COOLDOWN = 5f;
}
