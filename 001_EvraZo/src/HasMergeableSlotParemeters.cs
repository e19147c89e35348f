/// <summary>
/// Data holder that reports whether a slot is mergeable, along with its slot type, slot index and
/// coin index.
/// </summary>
public class HasMergeableSlotParemeters
{
	public bool IsMergeable;

	public SlotType SlotType;

	public int SlotIndex;

	public int CoinIndex;
}
