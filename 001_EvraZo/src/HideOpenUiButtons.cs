/*
 * Switches four menu buttons (shop, race, X2, free coin) between a large and a small form,
 * handling each pair the same way. Start records each large button's local position as its open
 * spot. A hide slides the large button right by its serialized offset over one second and hides
 * its label, then swaps in the small button when the slide completes. An open shows the large
 * button at once and slides it back, and each pair keeps its own tween so a new move can cancel
 * the running one. SetButtons applies a whole layout instantly, and a skip-it event reporting the
 * system off reopens the free coin button.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HideOpenUiButtons : MonoBehaviour
{
    /// <summary>
    /// Filled by the first instance to wake; any later copy destroys its whole GameObject in Awake.
    /// </summary>
    private static HideOpenUiButtons instance;

    public static HideOpenUiButtons Instance
    {
        get
        {
            return instance;
        }
    }


    [Header("SHOP")]
    public Transform ShopLargeButton;
    private Vector3 ShopLargeButtonFirstPosition;
    [SerializeField] float ShopMoveAnimationX;
    public Transform ShopSmallButton;

    [Header("Race")]
    public Transform RaceLargeButton;
    private Vector3 RaceLargeButtonFirstPosition;
    [SerializeField] float RaceMoveAnimationX;
    public Transform RaceSmallButton;

    [Header("X2")]
    public Transform X2LargeButton;
    private Vector3 X2LargeButtonFirstPosition;
    [SerializeField] float X2MoveAnimationX;
    public Transform X2SmallButton;

    [Header("FreeCoin")]
    public Transform FreeCoinLargeButton;
    private Vector3 FreeCoinLargeButtonFirstPosition;
    [SerializeField] float FreeCoinMoveAnimationX;
    public Transform FreeCoinSmallButton;
    public enum ButtonTypes : byte
    {
        SHOP,
        X2,
        FREE_COIN
    }

    /// <summary>
    /// One tween per button pair; every Hide/Open kills the stored one first so a stale OnComplete
    /// cannot swap buttons after the opposite call, e.g. opening within a second of hiding would
    /// otherwise leave the large button deactivated when the hide finishes.
    /// </summary>
    Tween shopTween;
    Tween raceTween;
    Tween x2Tween;
    Tween freeCoinTween;


    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else
        {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Captures the resting positions used as the open target and as the base for the hide offset;
    /// SetButtons and every tween read these, so before Start runs they are still Vector3.zero.
    /// </summary>
    private void Start()
    {
        ShopLargeButtonFirstPosition = ShopLargeButton.localPosition;
        RaceLargeButtonFirstPosition = RaceLargeButton.localPosition;
        X2LargeButtonFirstPosition = X2LargeButton.localPosition;
        FreeCoinLargeButtonFirstPosition = FreeCoinLargeButton.localPosition;
    }


    /// <summary>
    /// Subscribing here and removing in OnDisable keeps the handler from being registered twice
    /// across enable cycles; GameEventManager.Instance must already exist when this object is
    /// enabled.
    /// </summary>
    private void OnEnable()
    {
        GameEventManager.Instance.Subscribe(EventTypes.SKIPITS_SYSTEM_ACTIVATION, HandleSkipItsActivation);
    }

    private void OnDisable()
    {
        GameEventManager.Instance.UnSubscribe(EventTypes.SKIPITS_SYSTEM_ACTIVATION, HandleSkipItsActivation);
    }

    /// <summary>
    /// The payload must be a SkipItsActivationEventParameters or the cast throws; only the inactive
    /// case acts, the active case changes nothing here.
    /// </summary>
    void HandleSkipItsActivation(object eventParameters)
    {
        bool isSkipActive = ((SkipItsActivationEventParameters)eventParameters).IsSkipItsSystemActive;
        if (!isSkipActive)// in case of chain indicator off the SkipIt button, open the free coin button
        {
            OpenFreeCoinButton();
        }
    }
    public void HideShopButton() // go from large to small button
    {
        if (shopTween != null)
            shopTween?.Kill();

        ShopLargeButton.GetChild(0).GetComponent<TextMeshProUGUI>().enabled = false;
        // Example: with a first x of 100 and ShopMoveAnimationX of 200 the button slides to x 300;
        // only after the full second is it deactivated and the small button shown, moved to last
        // sibling so it draws above its siblings.
        shopTween = ShopLargeButton.transform.DOLocalMoveX(ShopLargeButtonFirstPosition.x + ShopMoveAnimationX, 1f).OnComplete(() => { ShopLargeButton.gameObject.SetActive(false); ShopSmallButton.gameObject.SetActive(true); ShopSmallButton.SetAsLastSibling(); });
    }

    public void OpenShopButton() // go from small to large button
    {
        if (shopTween != null)
            shopTween?.Kill();

        // The swap happens before the tween, so the large button is visible for the whole slide
        // back; its label is re-enabled because the hide turned it off.
        ShopLargeButton.gameObject.SetActive(true); ShopSmallButton.gameObject.SetActive(false);
        ShopLargeButton.GetChild(0).GetComponent<TextMeshProUGUI>().enabled = true;
        shopTween = ShopLargeButton.transform.DOLocalMoveX(ShopLargeButtonFirstPosition.x, 1f).OnComplete(() => { });
    }



    public void HideRaceButton() // go from large to small button
    {
        if (raceTween != null)
            raceTween?.Kill();

        RaceLargeButton.GetChild(0).GetComponent<TextMeshProUGUI>().enabled = false;
        raceTween = RaceLargeButton.transform.DOLocalMoveX(RaceLargeButtonFirstPosition.x + RaceMoveAnimationX, 1f).OnComplete(() =>
        {
            // On level index 0 the large race button slides out but stays active, and the small
            // one is never shown.
            if (LevelManager.Instance._levelIndex != 0)
            {
                RaceLargeButton.gameObject.SetActive(false);
                RaceSmallButton.gameObject.SetActive(true);
                RaceSmallButton.SetAsLastSibling();
            }
        });
    }

    public void OpenRaceButton() // go from small to large button
    {
        if (raceTween != null)
            raceTween?.Kill();

        RaceLargeButton.gameObject.SetActive(true); RaceSmallButton.gameObject.SetActive(false);
        RaceLargeButton.GetChild(0).GetComponent<TextMeshProUGUI>().enabled = true;
        raceTween = RaceLargeButton.transform.DOLocalMoveX(RaceLargeButtonFirstPosition.x, 1f).OnComplete(() => { });
    }


    public void HideX2Button() // go from large to small button
    {
        // While the interstitial block condition holds, the X2 button is left as it is: no tween
        // starts and any running one keeps going.
        if (InterstitialConditions.InterstitialBlockCondition())
        {
            return;
        }

        if (x2Tween != null)
            x2Tween?.Kill();

        X2LargeButton.GetChild(0).GetComponent<TextMeshProUGUI>().enabled = false;
        x2Tween = X2LargeButton.transform.DOLocalMoveX(X2LargeButtonFirstPosition.x + X2MoveAnimationX, 1f).OnComplete(() => 
        { 
            X2LargeButton.gameObject.SetActive(false); 
            X2SmallButton.gameObject.SetActive(true);
            // The small X2 button is raised to last sibling only while fewer than 5 skip-it
            // coupons are held; with 5 or more it is activated but keeps its place in the order.
            if (SkipItController.Instance.GetSkipItCouponCount() < 5)
            {
                X2SmallButton.SetAsLastSibling();
            }
        });
    }

    public void OpenX2Button() // go from small to large button
    {
        if (x2Tween != null)
            x2Tween?.Kill();

        X2LargeButton.gameObject.SetActive(true); X2SmallButton.gameObject.SetActive(false);
        X2LargeButton.GetChild(0).GetComponent<TextMeshProUGUI>().enabled = true;
        x2Tween = X2LargeButton.transform.DOLocalMoveX(X2LargeButtonFirstPosition.x, 1f).OnComplete(() => { });
    }


    public void HideFreeCoinButton() // go from large to small button
    {

        if (freeCoinTween != null)
            freeCoinTween?.Kill();

        FreeCoinLargeButton.GetChild(0).GetComponent<TextMeshProUGUI>().enabled = false;
        freeCoinTween = FreeCoinLargeButton.transform.DOLocalMoveX(FreeCoinLargeButtonFirstPosition.x + FreeCoinMoveAnimationX, 1f).OnComplete(() => 
        { 
            FreeCoinLargeButton.gameObject.SetActive(false); 
            FreeCoinSmallButton.gameObject.SetActive(true); 
            FreeCoinSmallButton.SetAsLastSibling();
        });
    }

    public void OpenFreeCoinButton() // go from small to large button
    {
        if (freeCoinTween != null)
            freeCoinTween?.Kill();

        FreeCoinLargeButton.gameObject.SetActive(true); FreeCoinSmallButton.gameObject.SetActive(false);
        FreeCoinLargeButton.GetChild(0).GetComponent<TextMeshProUGUI>().enabled = true;
        freeCoinTween = FreeCoinLargeButton.transform.DOLocalMoveX(FreeCoinLargeButtonFirstPosition.x, 1f).OnComplete(() => { });
    }

    /// <summary>
    /// Sets each pair directly from a BiggerButtonsParams payload, jumping the large button to its
    /// open or hidden spot without animation; the cast throws for any other payload type. Tweens
    /// are not killed here, so one still running finishes and its OnComplete still fires.
    /// </summary>
    public void SetButtons(object paramaters)
    {
        BiggerButtonsParams param = (BiggerButtonsParams)paramaters;

        if (param.isShopButtonBig)
        {
            ShopLargeButton.gameObject.SetActive(true);
            ShopLargeButton.localPosition = ShopLargeButtonFirstPosition;
            ShopSmallButton.gameObject.SetActive(false);
        }
        else if (!param.isShopButtonBig)
        {
            ShopSmallButton.gameObject.SetActive(true);
            // The hidden large button is parked where a hide tween would end, so a later
            // OpenShopButton slides it back over the usual distance.
            ShopLargeButton.localPosition = ShopLargeButtonFirstPosition + Vector3.right * ShopMoveAnimationX;
            ShopLargeButton.gameObject.SetActive(false);
        }

        if (param.isRaceButtonBig)
        {
            RaceLargeButton.gameObject.SetActive(true);
            RaceLargeButton.localPosition = RaceLargeButtonFirstPosition;
            RaceSmallButton.gameObject.SetActive(false);
        }
        else if (!param.isRaceButtonBig)
        {
            RaceSmallButton.gameObject.SetActive(true);
            RaceLargeButton.localPosition = RaceLargeButtonFirstPosition + Vector3.right * RaceMoveAnimationX;
            RaceLargeButton.gameObject.SetActive(false);
        }

        // X2 is big only when requested and fewer than 5 coupons are held; e.g. isX2ButtonBig true
        // with 5 coupons takes the second branch and shows the small button. The two conditions
        // are exact complements, so one branch always runs.
        if (param.isX2ButtonBig && SkipItController.Instance.GetSkipItCouponCount() < 5)
        {
            X2LargeButton.gameObject.SetActive(true);
            X2LargeButton.localPosition = X2LargeButtonFirstPosition;
            X2SmallButton.gameObject.SetActive(false);
        }
        else if (!param.isX2ButtonBig || SkipItController.Instance.GetSkipItCouponCount() >= 5)
        {
            X2SmallButton.gameObject.SetActive(true);
            X2LargeButton.localPosition = X2LargeButtonFirstPosition + Vector3.right * X2MoveAnimationX;
            X2LargeButton.gameObject.SetActive(false);
        }

        if (param.isFreecoinButtonBig)
        {
            FreeCoinLargeButton.gameObject.SetActive(true);
            FreeCoinLargeButton.localPosition = FreeCoinLargeButtonFirstPosition;
            FreeCoinSmallButton.gameObject.SetActive(false);
        }
        else if (!param.isFreecoinButtonBig)
        {
            FreeCoinSmallButton.gameObject.SetActive(true);
            FreeCoinLargeButton.localPosition = FreeCoinLargeButtonFirstPosition + Vector3.right * FreeCoinMoveAnimationX;
            FreeCoinLargeButton.gameObject.SetActive(false);
        }
    }
}
