/// <summary>
/// Merge payload holding the merged coin index, with IsCombo stored as an int rather than a bool.
/// </summary>
public class MergeEventParameters
{
	public int CoinIndex;

	public int IsCombo;
}
