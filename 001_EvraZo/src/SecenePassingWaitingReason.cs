public enum SecenePassingWaitingReason : byte
{
	NONE = 0,
	FIRE_BASE = 1,
	BYTE_BREW = 2
}
