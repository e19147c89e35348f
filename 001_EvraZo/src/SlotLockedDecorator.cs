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

    private void OnDisable() {}

    public void OnPlayOpenableSequence() {}

    public void OnPlayOpenSequence() {}

    public void OnPlayNotEnoughMoneySequence() {}
    public void OnPlayNotOpenableSequence() {}
}
