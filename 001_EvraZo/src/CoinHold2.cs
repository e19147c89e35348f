/// <summary>
/// Serializable set of a coin's visuals: two sprites, three materials and a colour for its texts.
/// </summary>
[System.Serializable]
public class CoinHold2
{
    public UnityEngine.Sprite coinSprite;

    public UnityEngine.Sprite coinSpriteMultipleTarget;

    public UnityEngine.Material newCoinMaterial;

    public UnityEngine.Material newCoinOpenedMaterial;

    public UnityEngine.Material newCoinOfferMaterial;

    public UnityEngine.Color coinTextsColor;
}
