using System;

// The discount pop-up's hook: told when the deal button's price is set.
public class DiscountPopUpWithButtonValue
{
	public static Action<bool> onPriceSet;
}
