public enum RewardButtonType : byte
{
	Free = 0,
	WatchAd = 1,
	SkipIts = 2,
	None = 3
}
