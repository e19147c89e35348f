/*
 * Singleton that shows the level's current target on one of two target UI controllers and advances
 * the target index stored in GlobalVariables.CurrentLevelData. At Start every
 * TargetUIControllerBase in the scene is hidden, and the controller waits for
 * LEVEL_INITIALIZATION_COMPLETE before activating one and refreshing its value.
 * RaiseTargetReachEvent increments the index and notifies one-shot listeners. It then switches to
 * the other UI controller, refreshes it and raises TARGET_REACHED.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.Events;

public class TargetController : MonoBehaviour
{
    public static TargetController Instance => instance;
    private static TargetController instance;

    private TargetSystem attachedTargetSystem;

    [Space(10f)]
    [SerializeField] private TargetUIControllerBase attachedTargetUIController;

    [Space(10f)]
    [SerializeField] private TargetUIControllerBase targetUIControllerOld;
    [SerializeField] private TargetUIControllerBase targetUIControllerNew;

    /// <summary>
    /// One-shot callbacks: SetNextTarget clears the delegate after invoking it, so listeners must
    /// subscribe again for each target.
    /// </summary>
    public UnityAction<bool> OnSetNextTarget;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        var foundTargetControllers = FindObjectsOfType<TargetUIControllerBase>();
        for (int i = 0; i < foundTargetControllers.Length; i++)
        {
            foundTargetControllers[i].gameObject.SetActive(false);
        }
        GameEventManager.Instance.Subscribe(EventTypes.LEVEL_INITIALIZATION_COMPLETE, ShowCurrentTarget);
    }

    private void OnDestroy()
    {
        // Unsubscribing is skipped when no event manager instance exists.
        if (GameEventManager.Instance != null)
            GameEventManager.Instance.UnSubscribe(EventTypes.LEVEL_INITIALIZATION_COMPLETE, ShowCurrentTarget);
    }

    private void ShowCurrentTarget(object parameters)
    {
        CheckAndSetCurrentTargetUISystem();
        ChangeCurrentTargetValue();
    }

    /// <summary>
    /// Alternates the two UI controllers on each call: with none attached, or any controller other
    /// than the new one, it selects the new one; with the new one attached, it selects the old one.
    /// </summary>
    public void CheckAndSetCurrentTargetUISystem()
    {
        if (attachedTargetUIController == null)
        {
            SetAttachedTargetUISystem(targetUIControllerNew);
        }
        else if (attachedTargetUIController == targetUIControllerNew)
        {
            SetAttachedTargetUISystem(targetUIControllerOld);
        }
        else
        {
            SetAttachedTargetUISystem(targetUIControllerNew);
        }
    }

    private void SetAttachedTargetUISystem(TargetUIControllerBase value)
    {
        // Both are hidden first so only the chosen controller is active.
        DisableTargetUIControllers();
        attachedTargetUIController = value;
        attachedTargetUIController.gameObject.SetActive(true);
    }

    private void DisableTargetUIControllers()
    {
        targetUIControllerOld.gameObject.SetActive(false);
        targetUIControllerNew.gameObject.SetActive(false);
    }

    public TargetUIControllerBase GetAttachedTargetUISystem()
    {
        return attachedTargetUIController;
    }

    public void SetAttachedTargetSystem(TargetSystem targetSystem)
    {
        this.attachedTargetSystem = targetSystem;
    }

    public TargetSystem GetAttachedTargetSystem()
    {
        return attachedTargetSystem;
    }
    
    private void SetNextTarget(bool hasUITargetReached)
    {
        IncreaseCurrentTargetIndex();

        OnSetNextTarget?.Invoke(hasUITargetReached);
        OnSetNextTarget = null;
    }
    
    private void IncreaseCurrentTargetIndex()
    {
        int currentTargetIndex = GlobalVariables.CurrentLevelData.GetCurrentTargetIndex();
        GlobalVariables.CurrentLevelData.SetCurrentTargetIndex(currentTargetIndex + 1);
    }
    

    private void ChangeCurrentTargetValue()
    {
        attachedTargetUIController.ChangeCurrentTargetValue();
    }

    public void RaiseTargetReachEvent(bool hasUITargetReached)
    {
        SetNextTarget(hasUITargetReached);
        CheckAndSetCurrentTargetUISystem();
        ChangeCurrentTargetValue();
        // NewTarget is read after the increment, so reaching target 0 reports 1.
        GameEventManager.Instance.Raise(new TargetReachEventParameters { HasUITargetReached = hasUITargetReached, NewTarget = GlobalVariables.CurrentLevelData.GetCurrentTargetIndex() }, EventTypes.TARGET_REACHED);
    }
}
