// The heights of coins stacked in a slot (the place points stand this far apart).
public class CoinController
{
    private static readonly CoinController instance = new CoinController();
    public static CoinController Instance { get { return instance; } }

    public float CoinHeightOffset = 0.15f;
    public float FirstCoinHeightValue = 0f;
}
