/// <summary>
/// Drag lifecycle callbacks, with a separate hook for cancelling a drag that has just begun.
/// </summary>
public interface IDragable
{
	void OnBeginDrag();

	void OnCancelBeginDrag();

	void OnDrag();

	void OnEndDrag();
}
