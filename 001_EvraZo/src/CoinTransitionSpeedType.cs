/// <summary>
/// Byte-backed coin transition speeds with two choices: Normal or Slow.
/// </summary>
public enum CoinTransitionSpeedType : byte
{
    Normal = 0,
    Slow = 1,
}
