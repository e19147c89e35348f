/// <summary>
/// Payload that carries the index of the newly opened coin.
/// </summary>
public class NewCoinOpenedEventParameters
{
	public int OpenedCoinIndex;
}
