/*
 * Runs the tween animations for a locked slot's states. Each tween is kept in its own field and
 * killed before it restarts, so repeated triggers do not stack. All four are killed on disable.
 */
using TMPro;
using UnityEngine;
using DG.Tweening;

public class SlotLockedDecorator : MonoBehaviour
{
    private Tween openSequence;
    private Tween notEnoughMoneySequence;
    private Tween notOpenableSequence;
    private Tween openableSequence;
    [SerializeField] private TextMeshPro PriceText;

    private void OnDisable()
    {
        openSequence?.Kill();
        notEnoughMoneySequence?.Kill();
        notOpenableSequence?.Kill();
        openableSequence?.Kill();
    }

    public void OnPlayOpenableSequence()
    {
        openableSequence?.Kill();
        // This punches the price text by 0.2 over half a second.
        openableSequence = PriceText.transform.DOPunchScale(Vector3.one * 0.2f, 0.5f);
    }

    public void OnPlayOpenSequence()
    {
        openSequence?.Kill();
        // Shrinks the whole decorator object to zero over 0.3 seconds.
        openSequence = transform.DOScale(Vector3.zero, 0.3f);
    }

    public void OnPlayNotEnoughMoneySequence()
    {
        notEnoughMoneySequence?.Kill();
        notEnoughMoneySequence = PriceText.transform.DOShakeScale(0.3f, 0.3f);
    }
    public void OnPlayNotOpenableSequence()
    {
        notOpenableSequence?.Kill();
        // Tweens the price text back to unit scale over 0.2 seconds.
        notOpenableSequence = PriceText.transform.DOScale(Vector3.one, 0.2f);
    }
}
