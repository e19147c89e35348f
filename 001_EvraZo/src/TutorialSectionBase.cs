/*
 * One step of the first level's tutorial. While it is the active step its hand points at the slot or
 * button to use; the game event that the step waits for moves the tutorial to its next step. The
 * step's class is its tutorial state (TutorialController.IsCurrentStateValid compares types).
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class TutorialSectionBase : MonoBehaviour
{
    public List<TutorialSectionBase> TutorialSectionList = new List<TutorialSectionBase>();
    public EventTypes CompleteEvent;
    public UnityEvent<bool> TutorialHandActivation = new UnityEvent<bool>();

    public virtual void StartSection()
    {
        TutorialHandActivation.Invoke(true);
        GameEventManager.Instance.Subscribe(CompleteEvent, OnCompleteEvent);
    }

    public virtual void EndSection()
    {
        TutorialHandActivation.Invoke(false);
        GameEventManager.Instance.UnSubscribe(CompleteEvent, OnCompleteEvent);
    }

    private void OnCompleteEvent(object parameters)
    {
        TutorialController.Instance.OnNextSection();
    }
}

public class MovementFromClickSection : TutorialSectionBase { }

public class MovementToClickSection : TutorialSectionBase
{
    public override void StartSection()
    {
        base.StartSection();
        TutorialController.Instance.SetTutorialShownCount(TutorialController.Instance.GetTutorialShownCount() + 1);
        GameEventManager.Instance.Subscribe(EventTypes.TRANSFER_FAIL, OnTransferFail);
    }

    public override void EndSection()
    {
        base.EndSection();
        GameEventManager.Instance.UnSubscribe(EventTypes.TRANSFER_FAIL, OnTransferFail);
    }

    private void OnTransferFail(object parameters)
    {
        TutorialController.Instance.ReturnToMovementFromClick();
    }
}

public class MergeSection : TutorialSectionBase { }

public class DealSection : TutorialSectionBase { }

public class OpenSlotSection : TutorialSectionBase { }
