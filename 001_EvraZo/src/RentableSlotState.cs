public enum RentableSlotState : byte
{
	Buy = 0,
	Opened = 1
}
