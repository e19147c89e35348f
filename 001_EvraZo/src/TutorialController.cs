using System;
using System.Collections.Generic;
using UnityEngine;
using LionStudios.Suite.Analytics;

public class TutorialController : MonoBehaviour
{
    public static TutorialController Instance => instance;
    private static TutorialController instance;
    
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

    private bool isSectionChanging;
    
    private int tutorialVersion = 1;

    #region Awake,Start

    private void Awake()
    {
        instance = this;
        SetTutorialVersion();

    }

    private void Start()
    {
        if (activeTutorialList == null || activeTutorialList.Count == 0)
        {
            return;
        }

        activeTutorialList = activeTutorialList[activeSectionIndex].TutorialSectionList;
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
    }

    public int GetTutorialVersion()
    {
        return tutorialVersion;
    }

    private void SetActiveTutorialList()
    {
    }

    private void SetTutorialState(int value)
    {
    }

    public void OnNextSection()
    {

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
            if (validStates[i] == activeSection.GetType())
            {
                return true;
            }
        }

        return false;
    }

    public void ReturnToMovementFromClick()
    {
    }

    private int GetPreviousTutorialSectionMoveFromClick()
    {
        return 0;
    }

    public void FinishTutorial()
    {
        TransferMadeOnFirstLevelEvent eventTracker = new TransferMadeOnFirstLevelEvent()
        {
            MoveAmount = tutorialShownCount
        };

        if (Instance != null)
        {
            Destroy(Instance.gameObject);
        }
    }

    public TutorialSectionBase GetActiveTutorialSection()
    {
        return activeTutorialList[activeSectionIndex];
    }

    #endregion

}
