/*
 * Runs the restart confirmation popup, which bounces to full size when enabled. On confirm it
 * hides the popup, plays failure feedback and the restart sound, and posts ExplodeProcess and then
 * NewLevelStarted. Cancel hides the popup without restarting. NoMoreMovesPanel also calls the
 * confirm handler directly.
 */
using DG.Tweening;
using MoreMountains.NiceVibrations;
using UnityEngine;
using static EventEnum;
using static GameManager;

public class RestartController : MonoBehaviour
{
    public Transform RestartPopUp;

    private Tween restartPopUpOpenTween;

    private void Awake()
    {
        restartPopUpOpenTween = null;
    }
    private void Start()
    {
    }
    private void OnEnable()
    {
        EventManager.Instance.AddEventListener(EventType.CoreEvents.ExplodeProcess, RestartRaiseEvent);
        // A new pop-in starts only when none is running, so a quick re-enable does not restart the
        // animation midway.
        if (restartPopUpOpenTween == null || !restartPopUpOpenTween.IsPlaying())
        {
            restartPopUpOpenTween = RestartPopUp.DOScale(Vector3.one, 0.50f).SetEase(Ease.InOutBounce);
        }        
    }
    private void OnDisable()
    {
        EventManager.Instance.RemoveEventListener(EventType.CoreEvents.ExplodeProcess, RestartRaiseEvent);
        restartPopUpOpenTween.Kill();
    }
    private void OnDestroy()
    {
        restartPopUpOpenTween.Kill();
    }
    public void OnClickConfirmButton()
    {
        // The popup is hidden by scale only; the controller stays enabled and keeps its
        // ExplodeProcess listener.
        RestartPopUp.transform.localScale = Vector3.zero;
        
        MMVibrationManager.Haptic(HapticTypes.Failure);
        SoundManager.Instance.PlayEffect(SoundType.Restart);
        // This component is itself registered for ExplodeProcess, so this post can also reach its
        // own RestartRaiseEvent.
        EventManager.Instance.PostNotification(EventType.CoreEvents.ExplodeProcess, this, $"Restart Confirmed, PopUp => {RestartPopUp.gameObject.name}");        
        RestartRaiseEvent();
    }
    private void RestartRaiseEvent()
    {
        MMVibrationManager.Haptic(HapticTypes.Selection);
        EventManager.Instance.PostNotification(EventType.CoreEvents.NewLevelStarted, this, null);
    }
    public void OnClickCancelButton()
    {
        SoundManager.Instance.PlayEffect(SoundType.Click);
        RestartPopUp.transform.localScale = Vector3.zero;
        MMVibrationManager.Haptic(HapticTypes.Selection);
    }
}
