/// <summary>
/// Contract for clickable slots: handling a click, getting and setting the clickable flag, and
/// querying grid and slot indexes.
/// </summary>
public interface IClickSlot
{
	void ClickOnSlot();

	bool GetIsClickable();

	void SetIsClickable(bool value);

	int[] GetGridIndex();

	int GetClickedSlotIndex();
}
