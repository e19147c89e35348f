/*
 * Holds the tutorial event parameters and the tutorial steps, which are numbered 0 to 6 in
 * declaration order.
 */
using UnityEngine;

public class TutorialStateChangeEventParameters
{
    public System.Type TutorialState;
}
public enum TutorialState : byte
{
    MovementFromClick,
    MovementToClick,
    Merge,
    Deal,
    DealComplete,
    OpenSlot,
    Complete
}
