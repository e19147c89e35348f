using System.Collections.Generic;
using UnityEngine;

// The coin kinds of this game and how many of each the running deal has given: a kind counts from the
// first time it is on the table.
public class CalculatedCoinList : MonoBehaviour
{
    private static CalculatedCoinList instance;
    public static CalculatedCoinList Instance { get { return instance; } }

    private readonly List<CoinInfo> calculatedCoinsInfos = new List<CoinInfo>();

    public List<CoinInfo> CalculatedCoinsInfos
    {
        get
        {
            foreach (var coin in SlotController.Instance.GetAllCoinsInTheGame())
            {
                if (!calculatedCoinsInfos.Exists(x => x.Index == coin.Index))
                    calculatedCoinsInfos.Add(new CoinInfo { coinIndex = coin.Index });
            }
            return calculatedCoinsInfos;
        }
    }

    private void Awake()
    {
        instance = this;
    }

    public void IncreaseCalculatedCoin(int coinIndex)
    {
        calculatedCoinsInfos.Find(x => x.Index == coinIndex).CoinCount++;
    }
}
