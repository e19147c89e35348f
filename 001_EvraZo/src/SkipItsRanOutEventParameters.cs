/*
 * Carries a single flag saying whether the skip system is active.
 */
using UnityEngine;

public class SkipItsRanOutEventParameters
{
    public bool IsSkipItsActive;
}
