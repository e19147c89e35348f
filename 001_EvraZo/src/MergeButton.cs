/*
 * Each frame, checks whether a merge is available and nothing is blocking it; if so, shows a
 * tutorial hand and a transparent background over the merge button after a delay, and hides them
 * when that stops being true. The pending delayed call is stored in
 * SlotController.mergeButtonActivationIndicatorTween, so only one indicator can be waiting at a
 * time. While the hand is shown, a countdown text on the hand canvas shows either
 * SlotController's mergeable slot count or a local timer. ChangeInteractableForTutorial and
 * IndicateButton let callers show or restart the indicator directly.
 */
using DG.Tweening;
using UnityEngine;

public class MergeButton : MonoBehaviour
{
    [SerializeField]
    private CanvasGroup mergeCanvasGroup;
    [SerializeField]
    private TutorialHandParentCanvas tutorialHandParentCanvas;
    [SerializeField]
    private Transform tutorialTransparentBackgroundImage;

    private Tween clickHandActivationTween;
    private Tween tRBackgroundActivationTween;
    private Tween indicateButton;

    [SerializeField]
    private float timer;
    private float intervalTime;
    private bool timerActive;

    private bool hasAnyMergeable;
    private void Awake()
    {
        // Deadline for the display path used when three or more merges are available; Awake and
        // IndicateButton set it 5 to 7 seconds ahead.
        intervalTime = Time.time + Random.Range(5f, 7f);
    }
    private void Start()
    {
        // Pauses only the tweens this button owns, not every running tween in the game.
        DOTween.Pause(this);
    }

    private void OnDisable()
    {
        DOTween.Kill(indicateButton);
    }

    private void OnDestroy()
    {
        DOTween.Kill(clickHandActivationTween);
        DOTween.Kill(tRBackgroundActivationTween);
        DOTween.Kill(indicateButton);
    }
    private void Update()
    {
        // Both conditions must hold for the indicator to be scheduled; if any one fails, the
        // else branch cancels the pending call and hides the indicator.
        if(SlotController.Instance.HasAnyMergeableSlotSystems() && TutorialController.Instance.IsActiveTutorial() == false)
        {
            if(!hasAnyMergeable)
            {
                // The shared handle works as a lock. If a call is already pending, hasAnyMergeable
                // stays false, so this check runs again on the next frame.
                if(SlotController.Instance.mergeButtonActivationIndicatorTween == null)
                {
                    // After a 4-second wait on scaled time (the false argument means the time
                    // scale is not ignored), the indicator check runs.
                    SlotController.Instance.mergeButtonActivationIndicatorTween = DOVirtual.DelayedCall(4, () => CheckButtonIndicate(null), false);
                    hasAnyMergeable = true;
                }
            }
        }
        else
        {
            if(hasAnyMergeable)
            {
                if(SlotController.Instance.mergeButtonActivationIndicatorTween != null)
                {
                    DOTween.Kill(SlotController.Instance.mergeButtonActivationIndicatorTween);
                    SlotController.Instance.mergeButtonActivationIndicatorTween = null;
                    // The zero-delay call runs the hiding on DOTween's next update, not
                    // immediately inside this Update.
                    DOVirtual.DelayedCall(0, () => StopButtonIndicate(null), false);
                }

                hasAnyMergeable = false;
            }
        }

        if (timerActive)
        {
            // With three or more merges, the count itself is shown until the random deadline passes.
            if (SlotController.Instance.GetReadyToMergeSlotCount() >= 3)
            {
                tutorialHandParentCanvas.SetTime(SlotController.Instance.GetReadyToMergeSlotCount().ToString());

                if(Time.time >= intervalTime)
                {
                    timerActive = false;
                    timer = 0;
                }
            }
            else
            {
                // With fewer than three merges, the timer counts up in scaled time and is shown
                // with "#.##", so 1.234 appears as "1.23". It stops at 5.5 seconds.
                timer += Time.deltaTime;

                tutorialHandParentCanvas.SetTime(timer.ToString("#.##"));

                if (timer >= 5.5f)
                {
                    timerActive = false;
                    timer = 0;
                }
            }
        }
    }

    void CheckButtonIndicate(object parameters)
    {
        if (SlotController.Instance.GetReadyToMergeSlotCount() >= 3)
        {
            // With three or more merges, the hand and background appear at once, but only if no
            // background tween has been stored yet and no tutorial-click tween is running; with
            // fewer merges, both appear after 5 seconds.
            if (tRBackgroundActivationTween == null && !clickHandActivationTween.IsActive())
            {
                ActivationTutorialHandParentCanvas(true, 0);
                ActivationTutorialTransparentBackgroundImage(true, 0);
                timerActive = true;
            }
        }
        else
        {
            if (tRBackgroundActivationTween == null)
            {
                ActivationTutorialHandParentCanvas(true, 5f);
                ActivationTutorialTransparentBackgroundImage(true, 5f);
                timerActive = true;
            }
        }
    }
    void StopButtonIndicate(object parameters)
    {
        ActivationTutorialHandParentCanvas(false, 0);
        ActivationTutorialTransparentBackgroundImage(false, 0);
        // Once hidden, the indicator may be shown again.
        tRBackgroundActivationTween = null;
        timerActive = false;
        timer = 0;
    }

    public void ChangeInteractable(bool value)
    {
        mergeCanvasGroup.interactable = value;
    }

    public void ChangeInteractableForTutorial(bool value)
    {
        DOTween.Kill(clickHandActivationTween);

        // Killing the earlier tween at the line above means each call restarts the 4-second wait.
        // When it ends, any pending background change is cancelled and both hand and background
        // are shown at once.
        clickHandActivationTween = DOVirtual.DelayedCall(4, () =>
        {
            DOTween.Kill(tRBackgroundActivationTween);

            ActivationTutorialHandParentCanvas(true, 0);
            ActivationTutorialTransparentBackgroundImage(true, 0);
        }, false);
    }

    public void ActivationTutorialHandParentCanvas(bool value, float delayTime)
    {
        // This delayed call's handle is not kept, unlike the background's, so nothing in this
        // class cancels a pending change to the hand's visibility.
        DOVirtual.DelayedCall(delayTime, () => {
            tutorialHandParentCanvas.gameObject.SetActive(value);
        }, false);
    }
    
    public void ActivationTutorialTransparentBackgroundImage(bool value, float delayTime)
    {
        tRBackgroundActivationTween = DOVirtual.DelayedCall(delayTime, () => {
            tutorialTransparentBackgroundImage.gameObject.SetActive(value);
        }, false);
    }

    public void IndicateButton()
    {
        // Re-indicates only when a merge exists and no tutorial is running. It resets the random
        // deadline, hides the indicator, then runs the check again.
        if (SlotController.Instance.HasAnyMergeableSlotSystems() && TutorialController.Instance.IsActiveTutorial() == false)
        {
            intervalTime = Time.time + Random.Range(5f, 7f);
            StopButtonIndicate(null);
            CheckButtonIndicate(null);
        }
    }
}
