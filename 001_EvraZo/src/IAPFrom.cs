/// <summary>
/// Byte enum naming the panel an in-app purchase came from, with None as the zero default.
/// </summary>
public enum IAPFrom : byte
{
	None,

	ShopPanel,

	EnergyRanOutPanel
}
