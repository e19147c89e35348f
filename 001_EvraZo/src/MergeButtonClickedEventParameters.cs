/// <summary>
/// Merge button payload with combo and move counts; IsCombo is stored as an int rather than a bool.
/// </summary>
public class MergeButtonClickedEventParameters
{
	public int IsCombo;

	public int ComboCount;

	public int CoinMoved;

	public int CoinWrongMoved;
}
