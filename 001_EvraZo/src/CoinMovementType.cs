/// <summary>
/// Byte-backed coin movement styles: starting from back or front, or spiral.
/// </summary>
public enum CoinMovementType : byte
{
    StartFromBack = 0,
    StartFromFront = 1,
    Spiral = 2,
    Transfer = 3,
}
