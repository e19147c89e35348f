using System;
using DG.Tweening;

public static class UseCaseMethod
{
    public static void CreateDelayedMethod(Action method, Tween WaitForTween)
    {
        WaitForTween.OnComplete(() => method());
    }

    public static void CreateDelayedMethod(Action method, float delay)
    {
        DOVirtual.DelayedCall(delay, () => method());
    }
}
