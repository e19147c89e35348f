using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public static class Extensions
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }

    public static void KillIfComplete(this Tween tween)
    {
        if (tween != null && tween.IsActive()) tween.Kill();
    }

    public static void DestroyYourself(this List<CoinScript> coins)
    {
        coins.ForEach(x => x.DestroyYourself());
    }
}
