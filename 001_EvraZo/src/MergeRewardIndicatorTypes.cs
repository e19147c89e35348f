/// <summary>
/// Byte enum that picks a money, energy or skip indicator, each either on the canvas or in the
/// world.
/// </summary>
public enum MergeRewardIndicatorTypes : byte
{
	MoneyIndicatorInCanvas,

	MoneyIndicatorInWorld,

	EnergyIndicatorInCanvas,

	EnergyIndicatorInWorld,

	SkipItIndicatorInCanvas,

	SkipItIndicatorInWorld
}
