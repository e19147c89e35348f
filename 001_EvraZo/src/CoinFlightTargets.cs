using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

// The screen-side holders that a coin flies to (CoinScript, CoinMovement).
public static class IgConsts
{
    public static Material[] NormalCoinMaterial = new Material[1];
    public static Material[] IngameCoinMaterial = new Material[1];
}

public static class PlayerDataManager
{
    public static int currentWorldIndex;
}

public static class CanvasInGame
{
    public const int Main = 0;
}

public enum CurrencyType : byte
{
    Coin
}

public class MBoxController : MonoBehaviour
{
    private static MBoxController instance;
    public static MBoxController Instance { get { return instance; } }

    private void Awake()
    {
        instance = this;
    }
}

public class MBox_Currency : MonoBehaviour
{
    public CurrencyType currencyType;
    public bool isAnimating;

    public Tween PlayScaleToNormalTween()
    {
        return transform.DOScale(Vector3.one, 0.3f);
    }

    public void SetAnimation(bool value)
    {
        isAnimating = value;
    }

    public void SetImageValues(CurrencyType value)
    {
        currencyType = value;
    }

    public void InitializeEarnCoin()
    {
        transform.localScale = Vector3.one;
    }
}

public class UIController : MonoBehaviour
{
    public static UIController instance;

    [System.Serializable]
    public class CoinMaterials
    {
        public Image CoinImage;
    }

    public List<CoinMaterials> AllCoinsMaterials;
    public GameObject UICoin;
    public List<GameObject> allCoins;
    public float brickPrefabLocalScale = 1f;
    public Transform holderCoin;

    private void Awake()
    {
        instance = this;
    }
}

public class WinningUIController : MonoBehaviour
{
    public static WinningUIController instance;
    public Transform holderCoin;
    public Transform IconCoin;

    private void Awake()
    {
        instance = this;
    }

    public void NiceVibrationWinCamCoinSound()
    {
        VibrationController.Instance.RigidImpactHaptic();
    }
}

public class MoneyAddingUIController : MonoBehaviour
{
    public static MoneyAddingUIController instance;
    public int uiCoinCount;

    private void Awake()
    {
        instance = this;
    }
}

public class ScenesController : MonoBehaviour
{
    public static ScenesController instance;
    public GameObject WinCamera;

    private void Awake()
    {
        instance = this;
    }
}

public class BrickWinCam : MonoBehaviour
{
    public GameObject LastOpenedNotReachedTo;
}

public class BrickGameManager : MonoBehaviour
{
    public static BrickGameManager instance;
    public int freeCoinCount;

    private void Awake()
    {
        instance = this;
    }

    public void SetFreeCoinValues()
    {
        freeCoinCount++;
    }
}

public enum FlowController : byte
{
    CoinAttain
}

public enum CoinSource : byte
{
    Merge,
    Offer
}

public static class LionLogger
{
    public static void LogFlowStart(FlowController flow)
    {
        Debug.Log("[analytics] lion flow_start flow=" + flow);
    }

    public static void GameCoinEarned(CoinSource source, int amount)
    {
        Debug.Log("[analytics] lion coin_earned source=" + source + " amount=" + amount);
    }
}
