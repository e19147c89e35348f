/// <summary>
/// Byte-backed flip direction where NoFlip is an alias of None, so both have the value zero.
/// </summary>
public enum FlipType : byte
{
	None,

	Right,

	Left,

	NoFlip = None
}
