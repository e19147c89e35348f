/*
 * A flying energy icon: spreads from where it was spawned, flies to its counter and is gone on arrival.
 */
using UnityEngine;

public class ConsumableEnergyVirtual : ConsumableVirtualBase
{
    public override void MoveTo(Vector3 spreadPosition, Transform targetTransform, float delay)
    {
        SpreadAndFlyTo(spreadPosition, targetTransform, delay);
    }
}
