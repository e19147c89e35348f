// The timing of a transfer's steps, in seconds.
public static class CoinTransitionDuration
{
    public static float TransferStartDuration = 0.1f;
    public static float TransferDurationValue = 0.3f;
    public static float TransferDelayTimeValue = 0.05f;
    public static float TransferCompleteDuration = 0.5f;
}
