/// <summary>
/// Single hook method, OnSlotSave, for slot save handling.
/// </summary>
public interface ISlotSave
{
	void OnSlotSave();
}
