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
	private void Awake() { }
	private void Start() { }
	public SlotController GetSlotController() { return null; }
	public void SetIsSingleTable(bool value) { }
	public void SetSizeAndPosition(TableSizeType tableSizeType) { }
	public void DeleteExcessSlots(int totalSlotCount) { }
	public void SetShadowsFor15Slot() { }
	public void SetShadowsFor10Slot() { }
	public void ActivationMovementFromClickTutorialObject(bool value) { }
	public void ActivationMovementToClickTutorialObject(bool value) { }
	public void ActivationOpenSlotTutorialObject(bool value) { }
}
