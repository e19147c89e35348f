using System;
using UnityEngine;

[Serializable]
public class CoinInfo : BaseData
{
    public int  coinIndex;
    public int  CoinCount;
    public bool HasOpened;
    public bool HasClosed;
    public bool test_bool;
}
