/// <summary>
/// Serializable set of a coin's visuals: two sprites, three materials and a colour for its texts.
/// </summary>
[System.Serializable]
public class CoinHold2 : CoinInfo
{
    public AllCoinTypeEnum.CoinType Type;
    public int InSlot = -1;

    public CoinHold2(AllCoinTypeEnum.CoinType type, System.Collections.Generic.List<UnityEngine.Material> materials, bool isClosed, float amountInThisGame)
    {
        Type = type;
        coinIndex = (int)type;
        Materials = materials;
        HasClosed = isClosed;
        AmountInThisGame = amountInThisGame;
    }

    public UnityEngine.Sprite coinSprite;

    public UnityEngine.Sprite coinSpriteMultipleTarget;

    public UnityEngine.Material newCoinMaterial;

    public UnityEngine.Material newCoinOpenedMaterial;

    public UnityEngine.Material newCoinOfferMaterial;

    public UnityEngine.Color coinTextsColor;
}
