/*
 * Runs the tutorial as a list of sections and keeps progress in PlayerPrefs. Awake picks one of
 * five section lists from the remote-config tutorial version and restores the saved section index.
 * Start either destroys the controller when that index is past the end or starts the section at
 * it. Sections advance through OnNextSection, which ends the current one and starts the next.
 * Reaching the end logs an analytics event, raises TUTORIAL_COMPLETED and destroys the controller.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LionStudios.Suite.Analytics;

public class TutorialController : MonoBehaviour
{
    public static TutorialController Instance => instance;
    private static TutorialController instance;
    
    /// <summary>
    /// Sent as the completion event's MoveAmount.
    /// </summary>
    [SerializeField] private int tutorialShownCount = 0;

    public List<TutorialSectionBase> TutorialList1 = new List<TutorialSectionBase>();
    public List<TutorialSectionBase> TutorialList2 = new List<TutorialSectionBase>();
    public List<TutorialSectionBase> TutorialList3 = new List<TutorialSectionBase>();
    public List<TutorialSectionBase> TutorialList4 = new List<TutorialSectionBase>();
    public List<TutorialSectionBase> TutorialList5 = new List<TutorialSectionBase>();

    [Space(10f)]
    [SerializeField] private List<TutorialSectionBase> activeTutorialList = new List<TutorialSectionBase>();

    [Space(10f)]
    [SerializeField] private int activeSectionIndex = 0;

    /// <summary>
    /// Guards OnNextSection against re-entrant calls made while a section is ending or starting.
    /// </summary>
    private bool isSectionChanging;
    
    private int tutorialVersion = 1;

    private const string TutorialStateKey = "TutorialState";

    #region Awake,Start

    private void Awake()
    {
        instance = this;
        // Runs in Awake so the list and saved index are chosen before Start reads them.
        SetTutorialVersion();

    }

    private void Start()
    {
        if (activeTutorialList == null || activeTutorialList.Count == 0)
        {
            return;
        }

        if (activeSectionIndex >= activeTutorialList.Count)
        {
            Destroy(gameObject);
            return;
        }

        // The entry at the saved index carries its own TutorialSectionList, which replaces the
        // active list; SetTutorialState then indexes that list with the same saved index.
        activeTutorialList = activeTutorialList[activeSectionIndex].TutorialSectionList;
        if (activeSectionIndex == 0)
            GameEventManager.Instance.Raise(null, EventTypes.TUTORIAL_STARTED);
        SetTutorialState(activeSectionIndex);
    }

    private void Update()
    {
    }

    #endregion

    #region Tutorial Methods

    public int GetTutorialStateNumber()
    {
        return activeSectionIndex;
    }

    public int GetTutorialShownCount()
    {
        return tutorialShownCount;
    }

    public void SetTutorialShownCount(int value)
    {
        tutorialShownCount = value;
    }

    private void SetTutorialVersion()
    {
        tutorialVersion = GlobalVariables.FirebaseRemoteConfigData.TutorialVersion;
        SetActiveTutorialList();
    }

    public int GetTutorialVersion()
    {
        return tutorialVersion;
    }

    private void SetActiveTutorialList()
    {
        List<TutorialSectionBase>[] tutorialLists = { TutorialList1, TutorialList2, TutorialList3, TutorialList4, TutorialList5 };
        // The version is clamped to 1..5 before becoming a zero-based index, so 0 or below picks
        // TutorialList1 and 9 picks TutorialList5.
        activeTutorialList = tutorialLists[Mathf.Clamp(tutorialVersion, 1, tutorialLists.Length) - 1];
        activeSectionIndex = PlayerPrefs.GetInt(TutorialStateKey, 0);
    }

    private void SetTutorialState(int value)
    {
        activeSectionIndex = value;
        // The index is saved before the range check, so an index at or past the end is stored too
        // and read back by SetActiveTutorialList next time.
        PlayerPrefs.SetInt(TutorialStateKey, value);
        if (activeSectionIndex >= activeTutorialList.Count)
        {
            FinishTutorial();
            return;
        }

        GetActiveTutorialSection().StartSection();
        GameEventManager.Instance.Raise(new TutorialStateChangeEventParameters { TutorialState = GetActiveTutorialSection().GetType() }, EventTypes.TUTORIAL_STATE_CHANGED);
    }

    public bool IsActiveTutorial()
    {
        // True while the index still points inside the active list.
        return activeSectionIndex < activeTutorialList.Count;
    }

    public void OnNextSection()
    {
        if (isSectionChanging)
            return;

        isSectionChanging = true;
        GetActiveTutorialSection().EndSection();
        SetTutorialState(activeSectionIndex + 1);
        isSectionChanging = false;
    }

    public bool IsCurrentStateValid(params Type[] validStates)
    {
        if (validStates == null || activeTutorialList == null || activeSectionIndex < 0 || activeSectionIndex >= activeTutorialList.Count)
        {
            return false;
        }

        TutorialSectionBase activeSection = GetActiveTutorialSection();
        if (activeSection == null)
        {
            return false;
        }

        for (int i = 0; i < validStates.Length; i++)
        {
            // Exact runtime type comparison: a subclass of a listed section type does not match.
            if (validStates[i] == activeSection.GetType())
            {
                return true;
            }
        }

        return false;
    }

    public void ReturnToMovementFromClick()
    {
        GetActiveTutorialSection().EndSection();
        SetTutorialState(GetPreviousTutorialSectionMoveFromClick());
    }

    private int GetPreviousTutorialSectionMoveFromClick()
    {
        // The search includes the current section, so if it is a MovementFromClickSection it
        // restarts; with none found the tutorial goes back to section 0.
        for (int i = activeSectionIndex; i >= 0; i--)
        {
            if (activeTutorialList[i] is MovementFromClickSection)
                return i;
        }

        return 0;
    }

    public void FinishTutorial()
    {
        TransferMadeOnFirstLevelEvent eventTracker = new TransferMadeOnFirstLevelEvent()
        {
            MoveAmount = tutorialShownCount
        };
        // The same event object is logged to analytics and raised in-game.
        LionAnalytics.LogEvent(eventTracker);
        GameEventManager.Instance.Raise(eventTracker, EventTypes.TUTORIAL_COMPLETED);

        if (Instance != null)
        {
            Destroy(Instance.gameObject);
        }
    }

    public TutorialSectionBase GetActiveTutorialSection()
    {
        // No range check; callers need an index inside the active list, as IsActiveTutorial
        // reports.
        return activeTutorialList[activeSectionIndex];
    }

    #endregion

}
