public enum OfferCoinType : byte
{
	None = 0,
	Normal = 1,
	Frozen = 2,
	Money = 3,
	Vibrate = 4,
	SkinCoin = 5,
	InGameCoin = 6
}
