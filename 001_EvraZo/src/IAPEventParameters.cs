/// <summary>
/// Holds a purchase type string and a purchase count for in-app purchase event reporting.
/// </summary>
public class IAPEventParameters
{
	public string IAPType;

	public int IAPCount;
}
