/*
 * Carries whether the skip system is active and the current coupon count.
 */
using UnityEngine;

public class SkipItsActivationEventParameters
{
    public bool IsSkipItsSystemActive;
    public int SkipItsCouponCount;
}
