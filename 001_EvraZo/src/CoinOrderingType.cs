/// <summary>
/// Byte-backed coin ordering directions: bottom to up, or up to bottom.
/// </summary>
public enum CoinOrderingType : byte
{
    BottomToUp = 0,
    UpToBottom = 1,
}
