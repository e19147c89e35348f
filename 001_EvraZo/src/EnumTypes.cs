public static class EnumTypes
{
	public enum RewardMultiplierType
	{
		Coins,
		SkipItsCoupon
	}
}
