/*
 * Plays a bounce scale tween toward the stored initialScale each time the object is enabled, and
 * stops it on disable. Destroy only plays the disappearing particle effect.
 */
using DG.Tweening;
using UnityEngine;

public class QuestionMark : MonoBehaviour
{
    private Tween openSequence;
    private Vector3 initialScale;

    [SerializeField] private ParticlePlayer disappearingParticle;
    public bool CanBeDestroyed;
    public bool isQuestionMarkAlive => gameObject.activeInHierarchy;

    private void Awake()
    {
        initialScale = transform.localScale;
        transform.localScale = Vector3.zero;
    }

    private void OnEnable()
    {
        // Killing first keeps a re-enable from stacking a second tween on the same transform.
        openSequence.Kill();
        OpenSequence();
    }
    private void OnDisable()
    {
        openSequence.Kill();
    }
    private void OpenSequence()
    {
        openSequence = transform.DOScale(initialScale, 0.50f).SetEase(Ease.InOutBounce);
    }
    public void Destroy()
    {
        disappearingParticle.Play();
    }
}
