/*
 * Queries over a slot's place points: whether all are empty or full, counts, empty points, the
 * last full point and an available point, plus the attached coins, hidden coins and coin bundle
 * infos.
 */
using System.Collections.Generic;

public interface IPointsInSlot
{
	bool IsEmptyAllSlots();

	bool IsFullAllSlots();

	/// <summary>
	/// This overload takes a count and a reverse flag, while the parameterless overload below
	/// returns the empty points without limits.
	/// </summary>
	List<SlotPlacePoint> GetEmptySlotPlacePoints(int count, bool isReverse = false);

	int GetEmptySlotPlacePointCount();

	int GetSlotPlacePointsCount();

	List<SlotPlacePoint> GetEmptySlotPlacePoints();

	List<SlotPlacePoint> GetSlotPlacePoints();

	SlotPlacePoint GetLastFullSlotPlacePoint();

	SlotPlacePoint GetAvailableSlotPlacePoint(bool reverse = false);

	List<CoinScript> GetAllAttachedCoins();

	List<CoinScript> GetAllHiddenCoins();

	List<PlacedCoinsOnSlot> GetAllCoinBundleInfos();
}
