/*
 * Contract for reading coin bundles (the last ordered one, one by guid, or all of them) and for
 * raising or resetting the positions of the last bundle.
 */
using System.Collections.Generic;

public interface ICoinTransfer
{
	List<CoinScript> GetLastOrderCoinBundle();

	List<CoinScript> GetLastOrderCoinBundleIfHiddenCoins();

	List<List<CoinScript>> GetAllCoinBundles();

	void RaiseLastBundleCoinsPositions();

	void ResetLastBundleCoinsPositions(float waitForDelay);

	/// <summary>
	/// Returning IEnumerator lets an implementer run the hidden coin check across frames as a Unity
	/// coroutine.
	/// </summary>
	System.Collections.IEnumerator CheckHiddenCoins();

	List<CoinScript> GetCoinBundleByGuid(string guid);
}
