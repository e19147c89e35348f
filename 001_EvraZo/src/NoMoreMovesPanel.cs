/*
 * Shows the "no more moves" popup with a bouncing scale-in and closes it on demand or when a
 * reward is claimed. Restart hides the panel and hands the restart to the scene's RestartController. Callers run the open and close animations through the two
 * public actions, which are wired only in Start. Callers can also show a coin reward with its
 * sprite and count.
 */
using DG.Tweening;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class NoMoreMovesPanel : MonoBehaviour
{
    [SerializeField] private Transform noMoreMovesPanel;

    public UnityAction NoMoreMovesOpenedEvent;
    public UnityAction NoMoreMovesClosedEvent;

    [Space(10)]
    public RentASlotButton RentASlotButton;
    public ShuffleButtonOnPanel ShuffleButtonOnPanel;

    [SerializeField] private Image returnToCoinImage;
    [SerializeField] private TextMeshProUGUI returnToCoinNumberText;

    [SerializeField] private RestartType restartType;

    private Tween popUpOpenTween;

    /// <summary>
    /// These optional pieces start hidden; SetReturnToCoinValues is the only shown path that turns
    /// the coin image back on.
    /// </summary>
    private void Awake()
    {
        returnToCoinImage.gameObject.SetActive(false);
        RentASlotButton.gameObject.SetActive(false);
        ShuffleButtonOnPanel.gameObject.SetActive(false);
    }

    private void Start()
    {
        restartType = RestartType.NoMoreMoves;
        noMoreMovesPanel.localScale = Vector3.zero;
        NoMoreMovesOpenedEvent = NoMoreMovesPanelOpened;
        NoMoreMovesClosedEvent = NoMoreMovesPanelClosed;
        RentASlotButton.OnRewardedCompleteAction += OnClickCloseButton;
    }
    /// <summary>
    /// The listener is added here and removed in OnDisable, so a rewarded ad closes the panel only
    /// while it is shown. The current scale is captured before zeroing, so the 0.5 second pop-in
    /// grows back to whatever scale the panel had when it was enabled.
    /// </summary>
    private void OnEnable()
    {
        GameEventManager.Instance.Subscribe(EventTypes.REWARDED_AD_RECEIVED, ClosePanel);
        popUpOpenTween.Kill();
        Vector3 desiredInitialScale = noMoreMovesPanel.localScale;
        noMoreMovesPanel.localScale = Vector3.zero;

        popUpOpenTween = noMoreMovesPanel.DOScale(desiredInitialScale, 0.5f).SetEase(Ease.InOutBounce);
    }
    private void OnDisable()
    {
        restartType = RestartType.NoMoreMoves;
        GameEventManager.Instance.UnSubscribe(EventTypes.REWARDED_AD_RECEIVED, ClosePanel);
    }

    public void OnClickCloseButton()
    {
        ClosePanel();
    }

    public void ClosePanel(object parameters = null)
    {
        this.gameObject.SetActive(false);
        GameEventManager.Instance.Raise(null, EventTypes.NOMOREMOVESPANELCLOSED);
    }

    /// <summary>
    /// Deactivating first runs OnDisable, which drops the rewarded-ad listener and resets
    /// restartType before the restart events go out.
    /// </summary>
    public void OnClickRestart()
    {
        restartType = RestartType.NoMoreMoves;
        VibrationController.Instance.RigidImpactHaptic();
        AudioManager.Instance.PlaySound(AudioManager.SoundTypes.SHUFFLE);
        this.gameObject.SetActive(false);
        RestartRaiseEvent();
        AudioManager.Instance.PlaySound(AudioManager.SoundTypes.CLICK);
    }
    private void RestartRaiseEvent()
    {
        VibrationController.Instance.SelectionHaptic();
        RestartController restartController = FindObjectOfType<RestartController>(true); //Current restart control is here
        restartController.OnClickConfirmButton();
    }

    private void NoMoreMovesPanelOpened()
    {
        // A pop-in still running is finished first, so its full scale is the one read.
        popUpOpenTween.Kill(true);
        Vector3 desiredInitialScale = noMoreMovesPanel.localScale;
        noMoreMovesPanel.localScale = Vector3.zero;

        popUpOpenTween = noMoreMovesPanel.DOScale(desiredInitialScale, 0.5f).SetEase(Ease.InOutBounce);
    }
    private void NoMoreMovesPanelClosed()
    {
        popUpOpenTween.Kill();
    }

    /// <summary>
    /// The value lasts only until the panel is hidden or Restart is pressed, since both put it back
    /// to NoMoreMoves.
    /// </summary>
    public void SetRestartType(RestartType value)
    {
        restartType = value;
    }

    public void SetReturnToCoinValues(Sprite returnToCoinSprite, int returnToCoinNumber)
    {
        returnToCoinImage.gameObject.SetActive(true);
        returnToCoinImage.sprite = returnToCoinSprite;
        returnToCoinNumberText.text = returnToCoinNumber.ToString();
    }
}
