/*
 * A flying money icon: spreads from where it was spawned, flies to its counter and is gone on arrival.
 */
using TMPro;
using UnityEngine;

public class ConsumableMoneyVirtual : ConsumableVirtualBase
{
    [SerializeField] private TextMeshProUGUI moneyCountText;

    public void SetMoneyCount(int value)
    {
        moneyCountText.text = "+" + value;
    }

    public override void MoveTo(Vector3 spreadPosition, Transform targetTransform, float delay)
    {
        SpreadAndFlyTo(spreadPosition, targetTransform, delay);
    }
}
