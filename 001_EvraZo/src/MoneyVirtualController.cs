/*
 * Spawns flying money, energy and skip-it coupon objects under this controller's canvas; each is
 * sent to a target point on the interface. As with the level panel, the instance is created on
 * demand from a Resources prefab under the object tagged "Canvases". The money spawns credit the
 * amount immediately, before the animation plays: to BackgroundImageController's plus-money text
 * when its static Hit flag is set, otherwise to the stored player money through MoneyManager.
 * The world-space money spawn converts a world position to canvas-local coordinates. The canvas
 * spawns copy the spawn point's local position directly.
 */
using UnityEngine;

public class MoneyVirtualController : MonoBehaviour
{
    private static MoneyVirtualController instance;
    public static MoneyVirtualController Instance
    {
        get
        {
            if (instance == null || instance.transform.parent == null)
            {
                Transform mainCanvasForUI = GameObject.FindGameObjectWithTag("Canvases").transform;

                GameObject prefab = (GameObject)Resources.Load("Prefabs/MoneyVirtualController");
                GameObject go = Instantiate(prefab, mainCanvasForUI, false);
                instance = go.GetComponent<MoneyVirtualController>();
            }

            return instance;
        }
    }

    [SpaceAttribute(10)]
    [SerializeField]
    private ConsumableVirtualBase moneyVirtualPrefab;

    [SerializeField]
    private ConsumableVirtualBase energyVirtualPrefab;

    [SerializeField]
    private ConsumableVirtualBase skipItCouponVirtualPrefab;

    [SpaceAttribute(10)]
    [SerializeField]
    [Range(0, 100)] private float spreadDistance;

    [SpaceAttribute(10)]
    [SerializeField]
    private Transform moneyTransformPoint;
    [SerializeField]
    private Transform energyTransformPoint;
    [SerializeField]
    private Transform skipItCouponTransformPoint;

    private Camera mainCamera;
    private Canvas canvas;

    private void Awake()
    {
        mainCamera = Camera.main;
        canvas = GetComponent<Canvas>();
    }

    void Start()
    {
        transform.localPosition = Vector3.zero;
        transform.localScale = Vector3.one;
    }

    public void SpawnMoneyVirtualAndSet(Transform spawnPoint, int count)
    {
        // Exactly one target is credited: the display text when Hit is set, otherwise the stored
        // money; never both.
        if (BackgroundImageController.Hit)
        {
            BackgroundImageController.Instance.ChangePlusMoneyAmountText(count);
        }
        else
        {
            MoneyManager.Instance.ChangeMoneyAmount(count);
        }
        SpawnMoneyVirtual(spawnPoint, count);
    }

    // The flight alone, for money already credited.
    public void SpawnMoneyVirtual(Transform spawnPoint, int count)
    {
        // Maps viewport 0–1 onto the canvas size, centred on the origin: x = vx·w − w/2. On a
        // canvas 1080 wide, viewport x 0.75 gives 810 − 540 = 270. The result is correct only
        // while this object's origin is at the canvas centre, which Start sets up.
        Vector3 viewportPosition = mainCamera.WorldToViewportPoint(spawnPoint.position);
        RectTransform moneyVirtualControllerInfo = canvas.GetComponent<RectTransform>();
        Vector2 worldObject_ScreenPosition = new Vector2(
        ((viewportPosition.x * moneyVirtualControllerInfo.sizeDelta.x) - (moneyVirtualControllerInfo.sizeDelta.x * 0.5f)),
        ((viewportPosition.y * moneyVirtualControllerInfo.sizeDelta.y) - (moneyVirtualControllerInfo.sizeDelta.y * 0.5f)));

        // The explicit cast throws InvalidCastException if the money prefab's component is not a
        // ConsumableMoneyVirtual; the energy and coupon spawns rely on the same rule.
        var moneyVirtual = (ConsumableMoneyVirtual)Instantiate(moneyVirtualPrefab, transform);
        moneyVirtual.transform.localPosition = worldObject_ScreenPosition;
        moneyVirtual.SetMovementsSort();
        moneyVirtual.SetTransformPoint(moneyTransformPoint);
        moneyVirtual.SetMoneyCount(count);
        // A parent whose name contains "SwissKnife" narrows the spread to 1; other spawns keep the
        // prefab's value.
        if (spawnPoint.parent != null && spawnPoint.parent.name.Contains("SwissKnife"))
        {
            moneyVirtual.SetSpreadDistance(1);
        }

        Vector3 targetScale;

        // The scale source is chosen by name, and the first match wins. A parent named "item_3"
        // gives the grandparent's scale, and "MergeSlot" gives the parent's. Contains is
        // case-sensitive. Past this point the spawn point must have a parent, and the "item" and
        // "BackgroundTile" checks also need a grandparent.
        if (spawnPoint.parent.name.Contains("item"))
        {
            targetScale = spawnPoint.parent.parent.localScale;
        }
        else if (spawnPoint.parent.name.Contains("Merge"))
        {
            targetScale = spawnPoint.parent.localScale;
        }
        else if (spawnPoint.parent.parent.name.Contains("BackgroundTile"))
        {
            targetScale = spawnPoint.parent.parent.localScale;
        }
        else
        {
            targetScale = spawnPoint.parent.localScale;
        }

        moneyVirtual.ScaleMoneyMovements(targetScale);
    }

    public void SpawnMoneyVirtualAndSetForCanvas(Transform spawnPoint, int count, Transform parent)
    {
        if (BackgroundImageController.Hit)
        {
            BackgroundImageController.Instance.ChangePlusMoneyAmountText(count);
        }
        else
        {
            MoneyManager.Instance.ChangeMoneyAmount(count);
        }

        var moneyVirtual = (ConsumableMoneyVirtual)Instantiate(moneyVirtualPrefab, transform);
        // The local position is used unchanged, so the coin appears in the right place only when
        // the spawn point's parent space matches this object's.
        moneyVirtual.transform.localPosition = spawnPoint.localPosition;
        moneyVirtual.SetMovementsSort();
        moneyVirtual.SetMoneyCount(count);
        moneyVirtual.SetSpreadDistance(2f);

        Transform targetPoint;
        // An optional parent replaces the money counter as the flight target, but the scale at the
        // end of the method is still taken from moneyTransformPoint.
        if (parent != null)
        {
            targetPoint = parent;
        }
        else
        {
            targetPoint = moneyTransformPoint;
        }

        moneyVirtual.SetTransformPoint(targetPoint);
        moneyVirtual.ScaleMoneyMovements(moneyTransformPoint.localScale);
    }

    public void SpawnEnergyVirtualAndSetForCanvas(Transform spawnPoint, int count, Transform parent = null)
    {
        // No energy is credited here, unlike the money spawns; this method only creates the flying
        // object.
        var energyVirtual = (ConsumableEnergyVirtual)Instantiate(energyVirtualPrefab, transform);
        energyVirtual.transform.localPosition = spawnPoint.localPosition;
        energyVirtual.SetMovementsSort();
        energyVirtual.SetSpreadDistance(2f);

        Transform targetPoint;
        if (parent != null)
        {
            targetPoint = parent;
        }
        else
        {
            targetPoint = energyTransformPoint;
        }

        energyVirtual.SetTransformPoint(targetPoint);
        // The scale always comes from energyTransformPoint, even when a custom target parent is
        // given.
        energyVirtual.ScaleMoneyMovements(energyTransformPoint.localScale);
    }

    public void SpawnSkipItCouponVirtualAndSetForCanvas(Transform spawnPoint, int count, Transform parent = null)
    {
        // Works the same way as the energy spawn, using the coupon prefab and coupon target point;
        // it credits nothing.
        var skipItCouponVirtual = (ConsumableCouponVirtual)Instantiate(skipItCouponVirtualPrefab, transform);
        skipItCouponVirtual.transform.localPosition = spawnPoint.localPosition;
        skipItCouponVirtual.SetMovementsSort();
        skipItCouponVirtual.SetSpreadDistance(2f);

        Transform targetPoint;
        if (parent != null)
        {
            targetPoint = parent;
        }
        else
        {
            targetPoint = skipItCouponTransformPoint;
        }

        skipItCouponVirtual.SetTransformPoint(targetPoint);
        skipItCouponVirtual.ScaleMoneyMovements(skipItCouponTransformPoint.localScale);
    }
}
