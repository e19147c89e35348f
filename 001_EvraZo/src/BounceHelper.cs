// A label's endless bounce: its scale grows and shrinks back.
using DG.Tweening;
using TMPro;

public static class BounceHelper
{
	public static Tween BounceObject(TMP_Text text)
	{
		return text.transform.DOScale(1.1f, 0.5f).SetLoops(-1, LoopType.Yoyo);
	}
}
