/*
 * The shuffle button of the no-more-moves panel: the same shuffle, reported as from the panel.
 */
public class ShuffleButtonOnPanel : ShuffleButton
{
	private void Awake()
	{
		shuffleButtonType = ShuffleButtonType.NoMoreMoves;
	}
}
