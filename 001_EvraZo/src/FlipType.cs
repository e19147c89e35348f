public enum FlipType : byte
{
	None,

	Right,

	Left
}
