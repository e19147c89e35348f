/*
 * Drives the visuals of an opened slot by reacting to events from the SlotOpened on the same
 * object and from the parent SlotSystem's open-sequence event, toggling outline renderers,
 * particles, coin mesh renderers and a tutorial hand. Timed steps use DOTween float tweens from 0
 * to 0 as plain delay timers whose OnComplete does the work. Awake must cache SlotOpened before
 * Start subscribes to it.
 */
using DG.Tweening;
using UnityEngine;

public class SlotOpenedDecorator : MonoBehaviour
{
    private Tween openSequence;

    [Space(10)]
    [SerializeField] ParticlePlayer appearingParticle;
    [SerializeField] ParticlePlayer disappearParticle;
    [SerializeField] ParticlePlayer mergeableParticle;

    [SerializeField] Transform OutlineTransform;

    [SerializeField] TutorialHandParent3D TutorialHandParent;
    private Tween tutorialHandActivation;
    private SlotOpened slotOpened;

    void Awake()
    {
        slotOpened = GetComponent<SlotOpened>();
    }

    void Start()
    {
        slotOpened.OnMergeable += OnPlayMergeableParticle;
        slotOpened.OnStopMergeable += OnStopMergeableParticle;
        slotOpened.OnPlayDisappearParticle += OnPlayDisappearingParticle;
        slotOpened.TutorialHandActivationAction += TutorialHandActivation;
        GetComponentInParent<SlotSystem>().SlotOpenedPlayOpenSequence.AddListener(OnPlayOpenSequence);
    }

    public void DisableVisibleCoin()
    {
        // Only the coins' mesh renderers are switched off; the coins stay attached to the slot.
        GetComponent<SlotOpened>().GetAllAttachedCoins().ForEach(x => x.meshRenderer.enabled = false);
    }

    public void ShowVisibleCoin()
    {
        GetComponent<SlotOpened>().GetAllAttachedCoins().ForEach(x => x.meshRenderer.enabled = true);
    }

    private void OnDestroy()
    {
        openSequence.KillIfComplete();
        tutorialHandActivation.KillIfComplete();
    }

    public void TutorialHandActivation(bool value, float delayTime)
    {
        // The empty tween is a timer: the hand changes after delayTime plus the 0.2 s duration, so
        // delayTime 2 gives about 2.2 s. Each call overwrites the field, so OnDestroy reaches only
        // the latest tween.
        tutorialHandActivation = DOVirtual.Float(0, 0,
            0.2f,
            i => { }).SetDelay(delayTime).OnComplete(() =>
                        {
                            TutorialHandParent.SetActiveTutorialHand(value);
                        });
    }

    public void OnPlayOpenSequence()
    {
        // Passing true hides the outline while the slot opens.
        ChangeActivationMergeOutline(true);

        // The particle starts after the 2 s delay plus 0.1 s, about 2.1 s. The hand then appears
        // 2.2 s later, about 4.3 s after the event.
        openSequence = DOVirtual.Float(0, 0,
                    0.1f,
                    i => { }).SetDelay(2).OnComplete(() =>
                    {
                        appearingParticle.gameObject.SetActive(true);
                        appearingParticle.PlayParticle();
                        TutorialHandActivation(true, 2);
                    });
    }

    public void OnPlayDisappearingParticle(bool setParentNull, bool destroyAfterPlay)
    {
        TutorialHandParent.SetActiveTutorialHand(false);
        disappearParticle.PlayParticle(setParentNull, destroyAfterPlay);
    }

    public void OnStopMergeableParticle()
    {
        mergeableParticle.StopParticle();
        ChangeActivationMergeOutline(true);
    }

    public void OnPlayMergeableParticle()
    {
        mergeableParticle.PlayParticle();
        ChangeActivationMergeOutline(false);
    }

    /// <summary>
    /// The flag is inverted: true disables every Renderer under OutlineTransform and false enables
    /// them. Inactive children are included, so the mergeable state shows the outline and stopping
    /// it hides the outline again.
    /// </summary>
    private void ChangeActivationMergeOutline(bool value)
    {
        if (OutlineTransform == null) return;

        Renderer[] allRenderers = OutlineTransform.GetComponentsInChildren<Renderer>(true);

        if (!value)
        {
            foreach (Renderer r in allRenderers)
            {
                r.enabled = true;
            }
        }
        else
        {
            foreach (Renderer r in allRenderers)
            {
                r.enabled = false;
            }
        }
    }
}
