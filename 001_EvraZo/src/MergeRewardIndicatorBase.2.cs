using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public abstract class MergeRewardIndicatorBase : MonoBehaviour
{
	protected abstract void PlayIndicateTween();

	protected abstract void SetIndicatorText(float value);

	public UnityAction<float> SetIndicatorTextAction;

	[SerializeField]
	protected TextMeshProUGUI indicatorText;

	[SerializeField]
	protected Image indicatorImage;
}
