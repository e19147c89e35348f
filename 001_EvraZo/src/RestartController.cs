/*
 * Runs the restart confirmation popup, which bounces to full size when enabled. On confirm it
 * hides the popup, plays failure feedback and the restart sound, and raises RESTART_BUTTON_CLICKED
 * and then RESTART, which GamePlayManager answers with the restart. Cancel hides the popup without restarting. NoMoreMovesPanel also calls the
 * confirm handler directly.
 */
using DG.Tweening;
using Lofelt.NiceVibrations;
using UnityEngine;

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
        // A new pop-in starts only when none is running, so a quick re-enable does not restart the
        // animation midway.
        if (restartPopUpOpenTween == null || !restartPopUpOpenTween.IsPlaying())
        {
            restartPopUpOpenTween = RestartPopUp.DOScale(Vector3.one, 0.50f).SetEase(Ease.InOutBounce);
        }        
    }
    private void OnDisable()
    {
        restartPopUpOpenTween.Kill();
    }
    private void OnDestroy()
    {
        restartPopUpOpenTween.Kill();
    }
    public void OnClickConfirmButton()
    {
        // The popup is hidden by scale only; the controller stays enabled.
        RestartPopUp.transform.localScale = Vector3.zero;
        
        VibrationController.Instance.Haptic(HapticPatterns.PresetType.Failure);
        AudioManager.Instance.PlaySound(AudioManager.SoundTypes.SHUFFLE);
        GameEventManager.Instance.Raise(null, EventTypes.RESTART_BUTTON_CLICKED);
        RestartRaiseEvent();
    }
    private void RestartRaiseEvent()
    {
        VibrationController.Instance.SelectionHaptic();
        GameEventManager.Instance.Raise(new RestartEventParameters { RestartType = GlobalVariables.RestartType }, EventTypes.RESTART);
    }
    public void OnClickCancelButton()
    {
        AudioManager.Instance.PlaySound(AudioManager.SoundTypes.CLICK);
        RestartPopUp.transform.localScale = Vector3.zero;
        VibrationController.Instance.SelectionHaptic();
        gameObject.SetActive(false);
    }
}
