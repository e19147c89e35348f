/*
 * Same fields as the activation record, sent when the coupon count changes.
 */
using UnityEngine;

public class SkipItsCouponAmountChangedEventParameters
{
    public bool IsSkipItsSystemActive;
    public int SkipItsCouponCount;
}
