using System;
using UnityEngine;

[Serializable]
public class PlacedCoinsOnSlot
{
	[Range(-100f, 100f)]
	public int coinIndex;
	[Range(0f, 10f)]
	public int count;
	public CoinUsageType coinUsageType;
	[HideInInspector]
	public string guiid;

	public PlacedCoinsOnSlot() { }

	public PlacedCoinsOnSlot(CoinScript coin, SlotPlacePoint slotPlacePoint)
	{
		coinIndex = coin.Index + 1;
		count = 1;
		coinUsageType = coin.GetCoinUsageType();
		guiid = coin.Guid;
	}
}
