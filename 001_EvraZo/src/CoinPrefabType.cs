/// <summary>
/// Byte-backed choice between two coin prefab kinds, Type1 and Type2.
/// </summary>
public enum CoinPrefabType : byte
{
    Type1 = 0,
    Type2 = 1,
}
