/*
 * Holds the scene references for one game table and offers setters that place the table, trim its
 * slots, and turn its extension and tutorial markers on or off. Slots live in the serialized
 * SlotController, whose SlotSystems list DeleteExcessSlots shortens. The nested
 * TableDataController groups a table reference with flags for the current and previous active
 * table, each wrapped in a ValueHolder.
 */
using UnityEngine;
public class TableController : MonoBehaviour
{
	[SerializeField]
	private SlotController slotController;
	public SlotOpened SlotOpenedFirst;
	public SlotOpened SlotOpenedSecond;
	public SlotOpened SlotOpenedThird;
	public SlotLocked SlotLockedFourth;
	[Space(10f)]
	public Transform MovementFromClickTutorialObject;
	public Transform MovementFromClickTutorialObjectText;
	public Transform MovementToClickTutorialObject;
	public Transform MovementToClickTutorialObjectText;
	public Transform OpenSlotTutorialObject;
	public Transform OpenSlotTutorialObjectText;
	[Space(10f)]
	public Transform tableExtend;
	public NextTableBoardTargetUI NextTableBoardTargetUI;
	[Space(10f)]
	public SkinnedMeshRenderer tableMainSMRenderer;
	public Transform TableMain;
	[Space(10f)]
	public Transform BigSizeTableInitialPosition;
	public Transform MediumSizeTableInitialPosition;
	public Transform SmallSizeTableInitialPosition;
	[Space(10f)]
	public Transform TableFakeShadow2For15Slot;
	public Transform TableFakeShadow2For10Slot;
	public TableDataController tableDataController;
	private void Awake() { }
	private void Start() { }
	public SlotController GetSlotController() { return slotController; }
	/// <summary>
	/// A single table hides the extension, so the extension shows only when the value is false.
	/// </summary>
	public void SetIsSingleTable(bool value) { tableExtend.gameObject.SetActive(!value); }
	public void SetSizeAndPosition(TableSizeType tableSizeType)
	{
		// Each size copies the world position of its marker transform; any other value leaves
		// TableMain where it is.
		switch (tableSizeType)
		{
			case TableSizeType.Big: TableMain.position = BigSizeTableInitialPosition.position; break;
			case TableSizeType.Medium: TableMain.position = MediumSizeTableInitialPosition.position; break;
			case TableSizeType.Small: TableMain.position = SmallSizeTableInitialPosition.position; break;
		}
	}
	public void DeleteExcessSlots(int totalSlotCount)
	{
		// Walking from the end lets RemoveAt run without shifting indexes still to be visited. For
		// example, 15 slots with totalSlotCount 10 removes indexes 14 down to 10. When
		// totalSlotCount is at least the count, nothing changes.
		for (int i = slotController.SlotSystems.Count - 1; i >= totalSlotCount; i--)
		{
			Destroy(slotController.SlotSystems[i].gameObject);
			slotController.SlotSystems.RemoveAt(i);
		}
	}

	[System.Serializable]
	public class TableDataController
	{
		public ValueHolder<TableController> Table = new ValueHolder<TableController>();
		public ValueHolder<bool> CurrentActiveTable = new ValueHolder<bool>();
		public ValueHolder<bool> PreviousActiveTable = new ValueHolder<bool>();
	}

	[System.Serializable]
	public class ValueHolder<T>
	{
		public T Value;
	}
	public void SetShadowsFor15Slot() { }
	public void SetShadowsFor10Slot() { }
	public void ActivationMovementFromClickTutorialObject(bool value) { MovementFromClickTutorialObject.gameObject.SetActive(value); }
	public void ActivationMovementToClickTutorialObject(bool value) { MovementToClickTutorialObject.gameObject.SetActive(value); }
	public void ActivationOpenSlotTutorialObject(bool value) { OpenSlotTutorialObject.gameObject.SetActive(value); }
}
