/*
 * Turns a fresh left mouse press or tap into a click on a slot. Each frame it ignores presses over
 * UI, raycasts from the cached main camera against the four slot layers, and calls ClickOnSlot on
 * the hit collider's IClickSlot if that slot reports itself clickable. Awake publishes the static
 * instance.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System;
public class InputManager : MonoBehaviour
{

    /// <summary>
    /// Holds the last InputManager to run Awake; a later instance overwrites it.
    /// </summary>
    private static InputManager instance;
    public static InputManager Instance
    {
        get
        {
            return instance;
        }
    }

    [SerializeField]
    [Range(-100, 100)]
    protected float ZOffsetWhileMoving;
    [Space(10)]
    public LayerMask SlotOpenedLayerMask;
    public LayerMask SlotClosedLayerMask;
    public LayerMask GroundLayerMask;
    public LayerMask SlotRentableLayerMask;
    public LayerMask SlotInactiveLayerMask;

    private Camera mainCam;


    private void Awake()
    {
        instance = this;
    }
    private void Start()
    {
        mainCam = Camera.main;
    }

    private void Update()
    {
        InputEditorUpdate();     
    }
    private void InputEditorUpdate()
    {
        if (!Input.GetMouseButtonDown(0) || UnClickableCondition()) return;
        var ray = mainCam.ScreenPointToRay(Input.mousePosition);
        // The four slot masks are ORed, so a slot in any state can be hit. GroundLayerMask is left
        // out, so ground colliders neither count nor block the ray.
        int slotLayerMask = SlotOpenedLayerMask | SlotClosedLayerMask | SlotRentableLayerMask | SlotInactiveLayerMask;
        // Only colliders within 100 units along the ray are considered.
        if (!Physics.Raycast(ray, out RaycastHit hit, 100f, slotLayerMask)) return;
        var clickSlot = hit.collider.GetComponent<IClickSlot>();
        // A hit object with no IClickSlot component, or one that is not clickable, is ignored.
        if (clickSlot != null && clickSlot.GetIsClickable()) clickSlot.ClickOnSlot();
    }

    public bool IsPointerOverUIObject()
    {
        // This needs an active EventSystem in the scene.
        return EventSystem.current.IsPointerOverGameObject();
    }
    public Vector3 GetMousePosition(float height)
    {
        var mousePos = Input.mousePosition;
        var ray = mainCam.ScreenPointToRay(mousePos);
        // Uses the x and z of the ray origin on the camera's near plane, with y replaced by
        // height. No physics hit is involved.
        return new Vector3(ray.origin.x, height, ray.origin.z);
    }
    private bool UnClickableCondition()
    {
        return IsPointerOverUIObject();
    }
}
