using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class CoinManagerOpened : MonoBehaviour
{
    private static CoinManagerOpened instance;
    public static CoinManagerOpened Instance { get { return instance; } }

    [SerializeField] private CoinScript coinPrefab;

    private void Awake()
    {
        instance = this;
    }

    public int GetSpawnableCoinIndex(List<CoinScript> coinBundle)
    {
        return coinBundle[0].Index + 1;
    }

    public int GetCalculatedPrice(List<CoinScript> coinBundle)
    {
        return (int)coinBundle.Sum(x => x.Price);
    }

    public CoinScript CreateCoin(int coinType)
    {
        var coin = Instantiate(coinPrefab);
        coin.SetAllValuesOfCoin(CoinUsageType.InGameCoin, coinType + 1);
        return coin;
    }
}
