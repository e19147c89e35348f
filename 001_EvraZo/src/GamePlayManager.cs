/*
 * Drives the flow of a level. It holds a scene-wide instance, subscribes to target-reached and
 * restart events, and sends every game-state change through its own GameStateAdapter. Start waits
 * two frames, sets PLAYING, and raises the initialization-complete and level-start events. Each
 * TARGET_REACHED event may finish the level once the target index has passed the last target, and
 * it may also save a checkpoint. A restart either rolls the level data back to the checkpoint
 * snapshot or deletes the level's saved data, then saves and retries. SetCreatedLevelValues
 * replaces the current table with the next level's table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using EvraZo.GameStatesFactory;
using UnityEngine;
using UnityEngine.Events;
using EvraZo.SaveLoadManager;

public class GamePlayManager : MonoBehaviour
{
    private GameStateAdapter _gameStateAdapter = new GameStateAdapter();

    /// <summary>
    /// Set in Awake, so Instance is null until an Awake has run, and the most recently woken object
    /// wins.
    /// </summary>
    private static GamePlayManager instance;

    public static GamePlayManager Instance
    {
        get { return instance; }
    }

  
    [Space(10)]
    public ParticleSystem   CompleteParticle;
    private Coroutine       cor_SlotOpen;

    /// <summary>
    /// Invoked one frame after the last target is reached, before the LEVEL_COMPLETE event is
    /// raised and StageComplete runs.
    /// </summary>
    public UnityAction OnLastTargetCompleted;

    private bool isLastTargetCompletingRunning;

    private void Awake()
    {
        instance = this;
        // Finishes the level once the current target index reaches the target count. For example,
        // with 3 targets an index of 3 triggers LastTargetComplete. The checkpoint handler below
        // runs on the same event too.
        GameEventManager.Instance.Subscribe(EventTypes.TARGET_REACHED, parameters => { if (GlobalVariables.CurrentLevelData.GetCurrentTargetIndex() >= GlobalVariables.CurrentLevelData.GetTargetList().Count) LastTargetComplete(); });
        GameEventManager.Instance.Subscribe(EventTypes.RESTART, parameters => RestarDataManipulation());
        // A checkpoint is saved only when CheckPointCondition holds. The saving runs as a
        // coroutine because it waits before taking the snapshot.
        GameEventManager.Instance.Subscribe(EventTypes.TARGET_REACHED, parameters => { if (ControlAndCheckManager.Instance.CheckPointCondition()) StartCoroutine(SetCheckPoint()); });
    }

    // The first table of the scene is laid out by TableManager.Start; as after SetNexTableValues, the level is ready two frames on.
    private void Start()
    {
        StartCoroutine(AfterTwoFrameDelay(SetPlaying));
        StartCoroutine(AfterTwoFrameDelay(RaiseGameInitializationCompleteEvent));
    }

    public void StageComplete()
    {
        StartCoroutine(WaitForStageComplete());
    }

    private IEnumerator WaitForStageComplete()
    {
        // Input is turned off first, so no moves happen during the 1.25 s before the reward panel
        // is given its amount.
        InputManager.Instance.enabled = false;

        ChangeState(GameStateFactory.GameStates.LEVEL_COMPLETE);

        yield return new WaitForSeconds(1.25f);
        

        LevelEndRewardPanel.Instance.SetCoinRewardAmount(CalculateNextTableRewardAmount());
    }

    public void StageFail()
    {
        StartCoroutine(WaitForStageFail());
    }

    private IEnumerator WaitForStageFail()
    {
        // Same sequence as the completion path, but nothing runs after the wait.
        InputManager.Instance.enabled = false;

        ChangeState(GameStateFactory.GameStates.LEVEL_FAIL);

        yield return new WaitForSeconds(1.25f);                                     // show failscreen.       
    }

    public void ChangeState(GameStateFactory.GameStates newGameState)
    {
        _gameStateAdapter.ChangeGameState(newGameState);
    }

    public bool CheckGameState(GameStateFactory.GameStates checkedGameState)
    {
        return _gameStateAdapter.CheckGameState(checkedGameState);
    }

    public GameStateFactory.GameStates GetCurrentGameState()
    {
        return _gameStateAdapter.GetCurrentGameState();
    }
    
    public void SetPlaying()
    {
        ChangeState(GameStateFactory.GameStates.PLAYING);
    }
    
    public void SetStateComplete()
    {
        ChangeState(GameStateFactory.GameStates.LEVEL_COMPLETE);
    }
    public void SetStageFail()
    {
        ChangeState(GameStateFactory.GameStates.LEVEL_FAIL);
    }


    /// <summary>
    /// Yielding on the started coroutine makes callers that yield on this method wait until the
    /// next table is fully set up.
    /// </summary>
    public IEnumerator SetCreatedLevelValues()
    {
        yield return StartCoroutine(SetNexTableValues());
    }

    private void RestarDataManipulation()
    {
        GlobalVariables.IsRestarted = true;
        // The checkpoint is restored only when the restart type asks for it and a snapshot exists.
        // Otherwise the level's saved data is deleted, so the retry starts fresh.
        if (GlobalVariables.RestartType == RestartType.RestartFromCheckpoint && GlobalVariables.CurrentLevelData.SlotInitialDatasForCheckpoint != null)
        {
            GlobalVariables.CurrentLevelData.Slots = GlobalVariables.CurrentLevelData.SlotInitialDatasForCheckpoint;
            // The target index becomes the stored level-in-table minus one; for example, a stored
            // 2 sets the target index to 1.
            GlobalVariables.CurrentLevelData.SetCurrentTargetIndex(GlobalVariables.GameData.Player.CheckPointLevelInTable - 1);
            GlobalVariables.CurrentLevelData.SetLastOpenedCoinNumber(GlobalVariables.CurrentLevelData.GetInitialLastOpenedCoinValueForCheckpoint());
        }
        else
            GlobalVariables.GameData.Player.DeleteLevel(LevelManager.Instance._levelIndex);
        Manager.Instance.gameManager.AllowForSlotSaveOnDisable = false;
        new DataManagerFacade().Save(GlobalVariables.GameData);
        LevelManager.Instance.RetryLevel();
    }

    // Once the merge that reached the target has ended, the board, the last opened coin, the level's place and the table's timer are kept so that a restart comes back here.
    private IEnumerator SetCheckPoint()
    {
        var level = GlobalVariables.CurrentLevelData;
        // The current index has already advanced, so index - 1 is the target just reached. For
        // example, if that target's TargetCoinIndex is 4, the panel is shown coin 5.
        int coinNumber = level.GetTargetList()[level.GetCurrentTargetIndex() - 1].TargetCoinIndex + 1;
        int levelInTable = EventFunctions.Instance.GetLevelInTableIndex();
        // Captured before the 1 s wait so the values match the moment the target was reached. The
        // timer is rounded to whole seconds, so 12.6 becomes 13.
        int timerTableLevel = Mathf.RoundToInt(EVentLevelSystem.Instance.timeElapsedForTableLevel);
        yield return new WaitForSeconds(1f);
        // Opened slots write their state into the slot data first, so the snapshot taken next
        // includes them.
        SlotController.Instance.SlotSystems.FindAll(x => x.IsValidSlotType(SlotType.SlotOpened)).ForEach(x => x.GetSlotOpened().OnSlotSave());
        // The JsonUtility round trip creates new SlotVirtual objects, so later play does not alter
        // the snapshot.
        level.SlotInitialDatasForCheckpoint = level.Slots.ConvertAll(x => JsonUtility.FromJson<SlotVirtual>(JsonUtility.ToJson(x)));
        level.SetInitialLastOpenedCoinValueForCheckpoint(level.GetLastOpenedCoinNumber());
        GlobalVariables.GameData.Player.CheckPointLevel = LevelManager.Instance._levelIndex;
        GlobalVariables.GameData.Player.CheckPointLevelInTable = levelInTable;
        GlobalVariables.GameData.Player.CheckPointTableStartLevel = EventFunctions.Instance.GetLevelIndex();
        GlobalVariables.GameData.Player.CheckPointTimerTableLevel = timerTableLevel;
        // This makes the next restart take the checkpoint branch in RestarDataManipulation.
        GlobalVariables.RestartType = RestartType.RestartFromCheckpoint;
        GlobalVariables.GameData.Player.SetCurrentLevelValuesVirtual(level);
        new DataManagerFacade().Save(GlobalVariables.GameData);
        GamePlayUIController.Instance.OpenCheckPointPanel(coinNumber);
    }

    private void RaiseGameInitializationCompleteEvent()
    {
        GameEventManager.Instance.Raise(null, EventTypes.LEVEL_INITIALIZATION_COMPLETE);
        GameEventManager.Instance.Raise(null, EventTypes.LEVEL_START);
    }

    private void LastTargetComplete()
    {
        StartCoroutine(COR_Delay());

        IEnumerator COR_Delay()
        {
            yield return null;
            OnLastTargetCompleted?.Invoke();

            GameEventManager.Instance.Raise(new LevelCompleteEventParameters { LevelIndex = LevelManager.Instance._levelIndex }, EventTypes.LEVEL_COMPLETE);

            StageComplete();
        }
    }
    

    private IEnumerator SetNexTableValues()
    {
        GameEventManager.Instance.Raise(null, EventTypes.TABLE_CHANGED);
        // Destroy takes effect at the end of the frame, so the yield lets the old table go before
        // the next one is spawned.
        Destroy(TableManager.Instance.GetCurrentActiveTable().gameObject);
        yield return null;

        // Loads the next level number, stores its level data as the current values, saves, spawns
        // the first table trimmed to the level's slot count, re-enables input and sets PLAYING.
        // The initialization events follow two frames later.
        LevelManager.Instance.LoadLevelManually(LevelManager.Instance._levelNumber + 1);
        GlobalVariables.GameData.Player.SetCurrentLevelValuesVirtual(new CheckRemoteLevelData().GetLevelData(LevelManager.Instance._levelIndex));
        GlobalVariables.CurrentLevelData = GlobalVariables.GameData.Player.GetCurrentLevelValuesVirtual();
        new DataManagerFacade().Save(GlobalVariables.GameData);
        TableManager.Instance.SpawnFirstTable().DeleteExcessSlots(GlobalVariables.CurrentLevelData.CurrentTableSlotCount);
        InputManager.Instance.enabled = true;
        SetPlaying();

        StartCoroutine(AfterTwoFrameDelay(() => GamePlayManager.Instance.RaiseGameInitializationCompleteEvent()));
    }

    /// <summary>
    /// The two null yields run the action after two frames have passed.
    /// </summary>
    private IEnumerator AfterTwoFrameDelay(Action action)
    {
        yield return null;
        yield return null;
        action();
    }

    private float CalculateNextTableRewardAmount()
    { 
        return GlobalVariables.CurrentLevelData.GetLevelEndTargetReward();
    }
}
