/// <summary>
/// Byte states for a locked slot: None, or whether there is enough money to open it.
/// </summary>
public enum LockedSlotState : byte
{
	None,

	HaveNotEnoughMoneyToOpen,

	HaveEnoughMoneyToOpen
}
