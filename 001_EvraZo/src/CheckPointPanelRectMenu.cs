/*
 * Pops the panel content in from zero scale whenever it is enabled, and runs an endless
 * coin-highlight loop once SetCoinValues is called. Each loop lasts 1 s, with callbacks at 0, 0.5
 * and 1 s that first snap the previous, current and next coin containers to fixed sizes and then
 * grow one of them from 58 to 65. The loop is held in coinsSequence and killed on disable.
 */
using DG.Tweening;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class CheckPointPanelRectMenu : MonoBehaviour
{
	private void OnEnable()
	{
		// Resetting to zero before the tween makes every enable replay the 0.25 s grow, instead of
		// tweening from whatever scale was left.
		this.content.localScale = Vector3.zero;
		this.content.DOScale(new Vector3(1f, 1f, 1f), 0.25f);
	}

	private void OnDisable()
	{
		Tween tween = this.coinsSequence;
		if (tween == null)
		{
			return;
		}
		// Kill(false) stops the loop where it is without jumping to its end, so the containers
		// keep their current sizes.
		tween.Kill(false);
	}

	public void SetCoinValues(int prevCoinIndex, int currentCoinIndex, int nextCoinIndex, int twoNextCoinIndex)
	{
		this.coinPreviousTextValue.text = prevCoinIndex.ToString();
		this.coinCurrentTextValue.text = currentCoinIndex.ToString();
		this.coinNextTextValue.text = nextCoinIndex.ToString();
		this.coinTwoNextTextValue.text = twoNextCoinIndex.ToString();
		// A loop still running from an earlier call is stopped first, so only one runs.
		this.coinsSequence.Kill(false);
		// Each loop runs current grow, 0.5 s wait, next grow, 0.5 s wait, hold, and SetLoops(-1)
		// repeats it with no end.
		this.coinsSequence = DOTween.Sequence().AppendCallback(this.HighlightCurrentCoin).AppendInterval(0.5f).AppendCallback(this.HighlightNextCoin).AppendInterval(0.5f).AppendCallback(this.HoldNextCoinHighlight).SetLoops(-1);
	}

	private void HighlightCurrentCoin()
	{
		// All three sizes are snapped first so a loop always starts from the same state, whatever
		// the size tweens left behind.
		this.coinCurrentImageContainer.sizeDelta = new Vector2(58f, 58f);
		this.coinNextImageContainer.sizeDelta = new Vector2(58f, 58f);
		this.coinPreviousImageContainer.sizeDelta = new Vector2(58f, 58f);
		this.coinCurrentImageContainer.DOSizeDelta(new Vector2(65f, 65f), 0.5f);
	}

	private void HighlightNextCoin()
	{
		// The current coin is pinned at 65 while the next one grows, so both are large until the
		// hold step shrinks the current coin.
		this.coinCurrentImageContainer.sizeDelta = new Vector2(65f, 65f);
		this.coinNextImageContainer.sizeDelta = new Vector2(58f, 58f);
		this.coinPreviousImageContainer.sizeDelta = new Vector2(58f, 58f);
		this.coinNextImageContainer.DOSizeDelta(new Vector2(65f, 65f), 0.5f);
	}

	private void HoldNextCoinHighlight()
	{
		this.coinCurrentImageContainer.sizeDelta = new Vector2(58f, 58f);
		this.coinNextImageContainer.sizeDelta = new Vector2(65f, 65f);
		this.coinPreviousImageContainer.sizeDelta = new Vector2(58f, 58f);
	}

	[SerializeField]
	private Image tickImage;

	[SerializeField]
	private TextMeshProUGUI targetText;

	[SerializeField]
	private RectTransform content;

	[SerializeField]
	private Canvas parentCanvas;

	[Space(10f)]
	[SerializeField]
	private RectTransform coinPreviousImageContainer;

	[SerializeField]
	private Image coinPreviousImage;

	[SerializeField]
	private TextMeshProUGUI coinPreviousTextValue;

	[Space(10f)]
	[SerializeField]
	private RectTransform coinCurrentImageContainer;

	[SerializeField]
	private Image coinCurrentImage;

	[SerializeField]
	private TextMeshProUGUI coinCurrentTextValue;

	[Space(10f)]
	[SerializeField]
	private RectTransform coinNextImageContainer;

	[SerializeField]
	private Image coinNextImage;

	[SerializeField]
	private TextMeshProUGUI coinNextTextValue;

	[Space(10f)]
	[SerializeField]
	private RectTransform coinTwoNextImageeContainer;

	[SerializeField]
	private Image coinTwoNextImage;

	[SerializeField]
	private TextMeshProUGUI coinTwoNextTextValue;

	private Tween coinsSequence;
}
