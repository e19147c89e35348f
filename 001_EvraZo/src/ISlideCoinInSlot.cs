/// <summary>
/// Single method that slides all of a slot's coins toward its back.
/// </summary>
public interface ISlideCoinInSlot
{
	void SlideAllCoinsToBack();
}
