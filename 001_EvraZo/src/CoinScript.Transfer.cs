using System.Collections;
using DG.Tweening;

// A transferred coin lands on its new slot's point.
public partial class CoinScript
{
  public IEnumerator PlaceCoinToConveyorPlace(SlotPlacePoint targetPoint, float duration, FlipType flipType, bool setParent)
  {
    var lastPoint = targetPoint.GetComponentInParent<IPointsInSlot>().GetLastFullSlotPlacePoint();
    BundleCount = lastPoint == null ? 0 : lastPoint.AttachedObject.Index == Index ? lastPoint.AttachedObject.BundleCount : lastPoint.AttachedObject.BundleCount + 1;
    targetPoint.SetAttachedCoin(this);
    SetMemberOfSlotPlacePoint(targetPoint);
    if (setParent)
      transform.SetParent(targetPoint.transform);
    yield return transform.DOMove(targetPoint.transform.position, duration).WaitForCompletion();
    SetIsMoving(false);
  }
}
