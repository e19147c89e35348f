using System;
using System.Collections;
using System.Collections.Generic;
using RalraRo.Core.Settings;
using EvraZo.GameStatesFactory;
using UnityEngine;
using UnityEngine.Events;
using Your_Namespace;
using Random = UnityEngine.Random;

public class GamePlayManager : MonoBehaviour
{
    private GameStateAdapter _gameStateAdapter;

    private static GamePlayManager instance;

    public static GamePlayManager Instance
    {
        get { return instance; }
    }

  
    [Space(10)]
    public ParticleSystem   CompleteParticle;
    private Coroutine       cor_SlotOpen;

    public UnityAction OnLastTargetCompleted;

    private bool isLastTargetCompletingRunning;

    private void Awake()
    {
        instance = this;
    }

    public void StageComplete()
    {
        StartCoroutine(WaitForStageComplete());
    }

    private IEnumerator WaitForStageComplete()
    {
        InputUsageProber.StopUsingDetectorsForStageFailOrComplete();

        ChangeState(GameStateFactory.GameStates.Completed);

        yield return new WaitForSeconds(1.25f);
        

        GamePlayEvents.RaiseShowCompleteScreen();
    }

    public void StageFail()
    {
        StartCoroutine(WaitForStageFail());
    }

    private IEnumerator WaitForStageFail()
    {
        InputUsageProber.StopUsingDetectorsForStageFailOrComplete();

        ChangeState(GameStateFactory.GameStates.Fail);

        yield return new WaitForSeconds(1.25f);                                     // show failscreen.       

        GamePlayEvents.RaiseShowFailScreen();
    }

    public void ChangeState(GameStateFactory.GameStates newGameState)
    {
        _gameStateAdapter.ChangeState(newGameState);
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
        ChangeState(GameStateFactory.GameStates.Playing);
    }
    
    public void SetStateComplete()
    {
        ChangeState(GameStateFactory.GameStates.Completed);
    }
    public void SetStageFail()
    {
        ChangeState(GameStateFactory.GameStates.Fail);
    }


    public IEnumerator SetCreatedLevelValues()
    {
        yield return StartCoroutine(SetNexTableValues());
    }

    private void RestarDataManipulation()
    { }

    public void DiscountingSlotPrice(SlotController slotController)
    {
        slotController.DeductAmountFromSlotCurrentPrice(LevelDatabase.Instance.CurrentTableDesign.decreaseSlotValue);
    }

    private List<Target> SetSingleTargetValue()
    {
        if( LevelDatabase.Instance.CurrentLevelData.TargetsValues == null ||
            LevelDatabase.Instance.CurrentLevelData.TargetsValues.Count == 0) {
            Debug.LogError(LevelDatabase.Instance.CurrentLevelData.LevelName + " SINGLE - Târget values numbers 0 or Null");
        }
        
        List<Target> newTargetList = new List<Target>();

        newTargetList.Add(new Target(1,
                                     TargetDataManager.Instance.GetTitleTextFromDifLang(0),
                                     LevelDatabase.Instance.CurrentLevelData.TargetsValues[0],
                                     0, null, GlobalSettings.Instance.GetReward(1)));

        return newTargetList;
    }

    private List<Target> SetMultipleTargetValue(List<Target> previousTargetList)
    {
        List<Target> newTargetList = new List<Target>();

        for (int i = 5 - previousTargetList.Count; i < LevelDatabase.Instance.CurrentLevelData.TargetsValues.Count && i < 5; i++) {
            newTargetList.Add(new Target(0,TargetDataManager.Instance.GetTitleTextFromDifLang(i), 
                                               LevelDatabase.Instance.CurrentLevelData.TargetsValues[i],
                                               0, null, GlobalSettings.Instance.GetReward(0)));
        }

        return newTargetList;
    }

    private List<Target> SetSingleTargetValueAfterRestart()
    {
        int targetIndex;
        int minimumTarget;
        int maximumTarget;
        int counter = 0;
        var GeneratedInt = new int();

        if (GameManager.Instance.settingsData.romanticMode) {
            targetIndex   = Random.Range(0, 15);
            minimumTarget = -11;
            maximumTarget = 9;
        }
        else {
            targetIndex   = Random.Range(0, 7);
            minimumTarget = -7;
            maximumTarget = 5;
        }

        List<Target> newTargetList = new List<Target>();
        newTargetList.Add(new Target(1,
                                     TargetType.GetTargetTitleString((TargetType.TargetTypes)targetIndex),
                                     TargetDataManager.Instance.GetTargetAtTargetIndex(targetIndex, (TargetType.TargetTypes)targetIndex),
                                     0, null, GlobalSettings.Instance.GetReward(1)));

        while (counter < 5) {
            GeneratedInt =
                TargetDataManager.Instance.GetTargetAtTargetIndex(Random.Range(0, (int)TargetType.TargetTypes.End), 
                                                                  (TargetType.TargetTypes)targetIndex) ;
            
            if (GeneratedInt != 0 &&
                GlobalSettings.Instance.IsBetween(GeneratedInt, minimumTarget, maximumTarget)) {
                newTargetList.Add(new Target(0,
                                             TargetType.GetTargetTitleString((TargetType.TargetTypes)targetIndex),
                                             GeneratedInt,
                                             0, null, GlobalSettings.Instance.GetReward(0)));
                counter++;
            }
        }

        return newTargetList;
    }

    private List<Target> SetMultipleTargetValueAfterRestart(List<Target> previousTargetList)
    {
        int  targetIndex;
        int  minimumTarget;
        int  maximumTarget;
        bool noMatch;
        var  GeneratedInt        = new int();
        List<Target> newTargetList = new List<Target>();

        newTargetList.AddRange(previousTargetList);

        if (GameManager.Instance.settingsData.romanticMode) {
            targetIndex = GameManager.Instance.inGameValues.lastStageTarget.romanticTargetType;
        }
        else {
            targetIndex = GameManager.Instance.inGameValues.lastStageTarget.mechanicTargetType;
        }

        for (int targetCnt = 0; targetCnt < 5 - previousTargetList.Count; ) {
            if (GameManager.Instance.settingsData.romanticMode) {
                minimumTarget = -11;
                maximumTarget = 9;
            }
            else {
                minimumTarget = -7;
                maximumTarget = 5;
            }

            GeneratedInt =
                TargetDataManager.Instance.GetTargetAtTargetIndex(Random.Range(0, (int)TargetType.TargetTypes.End), 
                                                                  (TargetType.TargetTypes)targetIndex);

            noMatch = true;

            foreach (var target in newTargetList) {
                if (GeneratedInt == target.targetValue
                    || !GlobalSettings.Instance.IsBetween(GeneratedInt, minimumTarget, maximumTarget)
                    || GeneratedInt == 0) {
                    noMatch = false;
                    break;
                }
            }

            if (noMatch) {
                newTargetList.Add(new Target(0,
                                             TargetType.GetTargetTitleString((TargetType.TargetTypes)targetIndex),
                                             GeneratedInt,
                                             0, null, GlobalSettings.Instance.GetReward(0)));
                targetCnt++;
            }
        }

        return newTargetList;
    }

    private IEnumerator COR_SpawnPlacedCoinsFromRestart(SlotController slotController)
    {
        slotController.OnCompleteOpenAnimation.RemoveAllListeners();
        slotController.OnCompleteOpenAnimation.AddListener(()=>StartCoroutine(COR_SpawnPlacedCoins(slotController)));

        yield return StartCoroutine(SetNexTableValues());
    }

    private IEnumerator COR_SpawPlacedCoinsFromCheckpoint(SlotController slotController)
    {
        yield return new WaitForSeconds(0.15f);
        yield return StartCoroutine(COR_SpawnPlacedCoins(slotController));
    }

    private IEnumerator COR_SpawnPlacedCoins(SlotController slotController)
    {
        slotController.SpawnPlacedCoins();
        slotController.RaiseOnPlaceCoinFromIndex();
        slotController.CheckForOpenSlotInNextTable(-1);

        yield return new WaitForSeconds(0.15f);
        GameManager.Instance.randomCoinManager.UpdateCoinInfoOnGameWindow();
    }

    public int GetCurrentPrefabLevel()
    {
        string[] LevelParse = GameManager.Instance.inGameValues.levelName.Split('_');
        int      LevelIndex = Int16.Parse(LevelParse[1]);

        if (LevelIndex % 3 == 0) {
            return 2;
        }

        if (LevelIndex % 2 == 0) {
            return 1;
        }

        return 0;
    }

    private void SetSlotValuesFromInitialSlotDatas(SlotController slotController)
    {
        for (int indexToDefineSlotType = 0; indexToDefineSlotType < PersistentGameplayData.Instance.InitialSlotData.Count; indexToDefineSlotType++) {
            if (slotController.guid == PersistentGameplayData.Instance.InitialSlotData[indexToDefineSlotType].guIID) {
                if (PersistentGameplayData.Instance.InitialSlotData[indexToDefineSlotType].slotType == (int)SlotType.Default) {
                    slotController.slotType = SlotType.Default;
                    slotController.RaiseOnDefineSlotType(SlotType.Default);
                    slotController.RaiseOnMakeStaticSlot();
                }
                else {
                    slotController.slotType = SlotType.RentableSlot;
                    slotController.RaiseOnDefineSlotType(SlotType.RentableSlot);
                }

                slotController.SetDefaultState();
                break;
            }
        }
    }

    private void SetSlotValuesFromSlotInitialSlotDatasForCheckpoint(SlotController slotController)
    {
        for (int indexToDefineSlotType = 0; indexToDefineSlotType < PersistentGameplayData.Instance.InitialSlotData.Count; indexToDefineSlotType++) {
            if (slotController.guid == PersistentGameplayData.Instance.InitialSlotData[indexToDefineSlotType].guIID) {
                slotController.InspectRentableSlotState((RentableSlotState)PersistentGameplayData.Instance
                                                                          .InitialSlotData[indexToDefineSlotType]
                                                                          .rentableSlotState);
                slotController.AssignPlacedCoins(new SlotVirtual());

                if (PersistentGameplayData.Instance.InitialSlotData[indexToDefineSlotType].slotType == (int)SlotType.Default) {
                    slotController.slotType = SlotType.Default;
                    slotController.RaiseOnDefineSlotType(SlotType.Default);
                    slotController.RaiseOnMakeStaticSlot();
                    slotController.SetDefaultState();
                }
                else {
                    slotController.slotType = SlotType.RentableSlot;
                    slotController.RaiseOnDefineSlotType(SlotType.RentableSlot);
                }

                break;
            }
        }
    }

    private void SetSlotValuesFromSlots(SlotController slotController)
    {
        if (LevelDatabase.Instance.CurrentSlots[slotController.slotIDIndex] == null) {
            return;
        }
        slotController.AssignPlacedCoins(LevelDatabase.Instance.CurrentSlots[slotController.slotIDIndex]);

        if (((SlotVirtual)LevelDatabase.Instance.CurrentSlots[slotController.slotIDIndex]).slotType == SlotType.Default) {
            slotController.RaiseOnMakeStaticSlot();
            slotController.RaiseOnDefineSlotType(SlotType.Default);
            slotController.SetDefaultState();
        }
        else {
            RentableSlotState rentableSlotStateFromLevelDatabase  = ((SlotVirtual)LevelDatabase.Instance.CurrentSlots[slotController.slotIDIndex]).rentableSlotState;
            string            rentableSlotStateNameFromLevelDatabase = rentableSlotStateFromLevelDatabase.ToString();

            switch (rentableSlotStateNameFromLevelDatabase) {
                case "Available":
                    if (!CheckForTargetsComplete(slotController) || slotController.GetPlacedCoinCounter() > 0) {
                        slotController.ReadyForRent();
                    }
                    else {
                        slotController.RaiseOnDefineSlotType(SlotType.RentableSlot);
                    }

                    break;
                case "Closed":
                    slotController.RaiseOnDefineSlotType(SlotType.RentableSlot);
                    slotController.RaiseOnSetSlotAsClosed();
                    break;
                case "Locked":
                    slotController.RaiseOnDefineSlotType(SlotType.RentableSlot);
                    slotController.RaiseOnSetSlotAsLocked();
                    slotController.UpdatePriceTextOnWindow();

                    if (!CheckForTargetsComplete(slotController)) {
                        slotController.ActivateRentLock();
                    }

                    break;
                case "Open":
                    slotController.RaiseOnDefineSlotType(SlotType.RentableSlot);
                    slotController.RaiseOnSetSlotAsOpen();

                    if (slotController.GetIsFirstOpens()) {
                        slotController.CheckRentCoinPlacedState();
                    }

                    break;
            }
        }
    }

    private void RaiseGameInitializationCompleteEvent()
    {
        GamePlayEvents.RaiseGameInitializationComplete();
    }

    private void LastTargetComplete()
    {
        StartCoroutine(COR_Delay());

        IEnumerator COR_Delay()
        {
            yield return null;
            OnLastTargetCompleted?.Invoke();
            ChangeState(GameStateFactory.GameStates.Completed);

            LevelEndEventTracker.SendLevelResultEvent(true);

            StageComplete();
        }
    }
    

    private IEnumerator SetNexTableValues()
    {
        int             lastReachedTargetValue = 0;
        CoinInfoManager coinInfoManager        = GameManager.Instance.randomCoinManager;

        foreach (Target nextTarget in GameManager.Instance.randomCoinManager.targetList) {
            lastReachedTargetValue = Mathf.Max(lastReachedTargetValue,nextTarget.targetValue);
        }

        print("Last Reached Value : " + lastReachedTargetValue);

        float giveableMoneyAmount = CalculateNextTableRewardAmount();

        AdaptiveSetFirstLockedSlotPrice(giveableMoneyAmount);

        if (UIBackgroundManager.Instance != null) {
            UIBackgroundManager.Instance.MoveStandNewTable();
        }
        else {
            Debug.LogError("UIBackgroundManager not found");
        }
        

        //convert to the targetvalue, move it to the fitting coin or do not move it all, discard the value to another coin even the ones in the upper tables etc.
        List<CoinScript> AllCoinsInGame        = GameManager.Instance.randomCoinManager.allCoinsInGame;
        List<Target>     previousTargetList    = GameManager.Instance.randomCoinManager.targetList;
        LevelValuesVirtual     levelValuesVirtual          = LevelDatabase.Instance.CurrentLevelData as LevelValuesVirtual;
        int              smallestValue         = levelValuesVirtual.CoinInfosCache[0].returnValue;

        foreach (CoinScript nextcoinScript in AllCoinsInGame) {
            if (nextcoinScript.returnValue < smallestValue) {
                smallestValue = nextcoinScript.returnValue;
            }
        }

        RemoveCoinsFromCoinInfoSystem(smallestValue);

        if (AllCoinsInGame.Count > 0) {
            //Remove the slot data: its CoinUsageTypes, PlacedCoinIndexes and GUIDs
            RemoveCoinReferencesFromSlots(AllCoinsInGame, ((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[0]));
        }

        SlotController slotControllerNewTable = LevelDatabase.Instance.CurrentTableDesign.GiveTableAndDestroyOldOne(giveableMoneyAmount);

        SetNewTableAllValuesToSlotSystem(slotControllerNewTable);

        //Manipulate the data of current level Virtual Data to use it for next level. Needed because OnRestart sets all values of next input based on current level.
        if (isLastTargetCompletingRunning == false) {
            ManipulateCurrentLevelDataForNextLevel((LevelValuesVirtual)LevelDatabase.Instance.CurrentLevelData,
                                                   lastReachedTargetValue,
                                                   smallestValue);
        }

        CreateTargetListAndTargetSystem(previousTargetList, lastReachedTargetValue);

        yield return StartCoroutine(coinInfoManager.AssignTargetListInfoToCoinList());

        coinInfoManager.ActivateCoinsForGame();
        //Set slot and coin values from current level

        //For checkpoint
        if (LevelDatabase.Instance.StartedFromCheckpoint) {
            SetSlotValuesFromInitialSlotDatas(((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[0]));
            SetSlotValuesFromInitialSlotDatas(((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[1]));
            SetSlotValuesFromInitialSlotDatas(((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[2]));
            SetSlotValuesFromInitialSlotDatas(((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[3]));
            SetSlotValuesFromInitialSlotDatas(((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[4]));
            SystemStartupLevelOperations.StartToRecordMemoryValue(ProfilerProtocol.GameplaySetSlotValuesFromInitialSlotData);

            StartCoroutine(COR_SpawPlacedCoinsFromCheckpoint(((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[0])));

            LevelDatabase.Instance.StartedFromCheckpoint = false;
        }
        else {
            SetSlotValuesFromSlots(((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[0]));
            SetSlotValuesFromSlots(((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[1]));
            SetSlotValuesFromSlots(((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[2]));
            SetSlotValuesFromSlots(((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[3]));
            SetSlotValuesFromSlots(((SlotController)LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots[4]));
        }

        //Set settings label and text
        if (GameManager.Instance.settingsData.romanticMode == true) {
            GamePlayEvents.RaiseRomanticTargetButtonPressed();
        }
        else if (GameManager.Instance.settingsData.mechanicMode == true) {
            GamePlayEvents.RaiseMechanicTargetButtonPressed();
        }

        if (isLastTargetCompletingRunning) {
            IconToBarSystem iconToBarSystem = IconToBarSystem.Instance;
            iconToBarSystem.EarnedToCount             = GameManager.Instance.GetMoney();
            iconToBarSystem.EarnedRemovableCoinAmount = smallestValue;
            iconToBarSystem.Spend();
            isLastTargetCompletingRunning = false;
        }

        StartCoroutine(AfterTwoFrameDelay(() => GamePlayManager.Instance.RaiseGameInitializationCompleteEvent()));
    }

    private float CalculateNextTableRewardAmount()
    { 
        return ((LevelValuesVirtual)LevelDatabase.Instance.CurrentLevelData).NextTableRewardAmount;
    }

    private void RemoveCoinsFromCoinInfoSystem(int smallestValue)
    {
        foreach (var index in GameManager.Instance.randomCoinManager.tableController0PlacedCoinIndexes) {
            GameManager.Instance.randomCoinManager.coinInfos.RemoveAll(coinInfo => coinInfo.coinIndex == index);
            GameManager.Instance.randomCoinManager.coinInfos.RemoveAll(coinInfo => coinInfo.returnValue == smallestValue);
        }

        foreach (var index in GameManager.Instance.randomCoinManager.tableController1PlacedCoinIndexes) {
            GameManager.Instance.randomCoinManager.coinInfos.RemoveAll(coinInfo => coinInfo.coinIndex == index);
        }

        GameManager.Instance.randomCoinManager.tableController0PlacedCoinIndexes.Clear();
        GameManager.Instance.randomCoinManager.tableController1PlacedCoinIndexes.Clear();
        GameManager.Instance.randomCoinManager.ClearSpawnedCoinCounter();
    }

    private void RemoveCoinReferencesFromSlots(List<CoinScript> AllCoinsInGame, SlotController slotControllerCurrentTable)
    {
        slotControllerCurrentTable.CoinUsageTypes.Clear();
        slotControllerCurrentTable.PlacedCoinIndexes.Clear();
        slotControllerCurrentTable.GUIDList.Clear();
    }

    private void SetNewTableAllValuesToSlotSystem(SlotController slotControllerNewTable)
    {
        // For checkpoint, we need to load initial slot and coin data. That process will be finished in another script, here we dont need to set CoinInfos and CoinUsageTypes of SlotController!
        LevelDatabase.Instance.CurrentSlots.Clear(); //Always.

        if (((LevelValuesVirtual)LevelDatabase.Instance.CurrentLevelData).Slots != null && ((LevelValuesVirtual)LevelDatabase.Instance.CurrentLevelData).Slots.Count != 0) {
            LevelDatabase.Instance.CurrentSlots = ((LevelValuesVirtual)LevelDatabase.Instance.CurrentLevelData).Slots;
        }
    }

    private int ManipulateCurrentLevelDataForNextLevel(LevelValuesVirtual data, int lastReachedTargetValue, int smallestValue)
    {
        int indexToDeleteFromSlots = default;

        for (int infoIndex = 0; infoIndex < data.CoinInfosCache.Count; infoIndex++) {
            if (data.CoinInfosCache[infoIndex].returnValue <= lastReachedTargetValue) {
                if (indexToDeleteFromSlots == 0) {
                    indexToDeleteFromSlots = data.CoinInfosCache[infoIndex].coinIndex;
                }

                if (data.CoinInfosCache[infoIndex].returnValue == smallestValue) {
                    continue;
                }

                data.CoinInfosCache.RemoveAt(infoIndex);
                infoIndex--;
            }
        }

        for (int slotIndex = 0; slotIndex < data.Slots.Count; slotIndex++) {
            bool isMainSlot = data.Slots[slotIndex] == null;
            

            if (isMainSlot) {
                GamePlayData.Instance.GameplayPlayerData.DrawingTargets.Brush1Target = LevelDatabase.Instance.BrushData[(int)(EBrush)DrawingTargets.BrushTypes.Brush1].Targets[data.levelIndex];
                GamePlayData.Instance.GameplayPlayerData.DrawingTargets.Brush2Target = LevelDatabase.Instance.BrushData[(int)(EBrush)DrawingTargets.BrushTypes.Brush2].Targets[data.levelIndex];
                GamePlayData.Instance.GameplayPlayerData.DrawingTargets.Brush3Target = LevelDatabase.Instance.BrushData[(int)(EBrush)DrawingTargets.BrushTypes.Brush3].Targets[data.levelIndex];
                continue;
            }

            data.Slots[slotIndex].slotType        = (data.Slots[slotIndex].slotType == SlotType.Default) ?  SlotType.RentableSlot : SlotType.Default;

            if (data.NextTableRewardAmount  > 0) {
                data.Slots[slotIndex].SlotOpenPrice = data.NextTableRewardAmount - 5;
                data.Slots[slotIndex].SlotCurrentPrice -= data.NextTableRewardAmount;
            }

            data.Slots[slotIndex].SetPlacedCoinIndexValue(indexToDeleteFromSlots % data.TargetsValues.Count, 0);
        }

        LevelDatabase.Instance.LevelCollectibleData[data.levelIndex + LevelDatabase.Instance.CurrentCollectibleCollection.levelIndex] = new CollectibleData(data.CollectibleEnum);

        return indexToDeleteFromSlots;
    }

    private void CreateTargetListAndTargetSystem(List<Target> targetList, int lastReachedTargetValue)
    {
        targetList.Clear();

        targetList = SetCalculatedTargetList(targetList, lastReachedTargetValue);
        GameManager.Instance.randomCoinManager.targetList = targetList;
        

        foreach (var target in GameManager.Instance.randomCoinManager.targetList) {
            ((LevelValuesVirtual)LevelDatabase.Instance.CurrentLevelData).TargetsValues.Add(target.targetValue);
        }

        GameManager.Instance.randomCoinManager.AdjustTableTargetSystemCanvasGroupSizeDelta();

        GameManager.Instance.randomCoinManager.tableController0PlacedCoinIndexes.Clear();
        GameManager.Instance.randomCoinManager.tableController1PlacedCoinIndexes.Clear();
    }

    private List<Target> SetCalculatedTargetList(List<Target> targetList, int lastReachedTargetValue)
    {
        TargetCategories targetCategoryToProcess
            = GameManager.Instance.inGameValues.lastStageTarget.targetCategory;
        int targetTypeToProcess = -1;

        targetCategoryToProcess                               = TargetCategories.Single;
        GameManager.Instance.inGameValues.lastStageTarget.targetCategory = TargetCategories.Single;

        switch (targetCategoryToProcess) {
            default:
            case TargetCategories.Single:

                if (GameManager.Instance.settingsData.romanticMode) {
                    GameManager.Instance.randomCoinManager.targetPanelCanvasGroupSizeDelta =
                        GameManager.Instance.randomCoinManager.targetCanvases.Single.romantic;
                }
                else {
                    GameManager.Instance.randomCoinManager.targetPanelCanvasGroupSizeDelta =
                        GameManager.Instance.randomCoinManager.targetCanvases.Single.mechanic;
                }

                if (targetList.Count == 5) {
                    SetMultipleTargetValue(targetList);
                }
                else {
                    targetList = SetSingleTargetValue();
                }

                break;
            case TargetCategories.Multi:

                if (GameManager.Instance.settingsData.romanticMode) {
                    GameManager.Instance.randomCoinManager.targetPanelCanvasGroupSizeDelta =
                        GameManager.Instance.randomCoinManager.targetCanvases.Multiple.romantic;
                }
                else {
                    GameManager.Instance.randomCoinManager.targetPanelCanvasGroupSizeDelta =
                        GameManager.Instance.randomCoinManager.targetCanvases.Multiple.mechanic;
                }

                targetList = SetMultipleTargetValue(targetList);
                break;
        }

        GameManager.Instance.randomCoinManager.UpdateTargetList(targetList, targetCategoryToProcess);
        return targetList;
    }
    
    private void AdaptiveSetFirstLockedSlotPrice(float giveableMoneyAmount)
    {
        foreach (SlotController slot in LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots) {
            if (slot.rentableSlotState == RentableSlotState.Locked) {
                slot.DeductAmountFromSlotCurrentPrice(giveableMoneyAmount);
                break;
            }
        }
    }

    public void AdaptiveIncreaseSecondSlotPrice(float priceIncreaseAmount)
    {
        int availableSlotCount = 0;

        foreach (SlotController slot in LevelDatabase.Instance.CurrentTableDesign.slotControllerGroup.tables[0].slots) {
            if (slot.rentableSlotState == RentableSlotState.Locked)
            {
                if (availableSlotCount == 1) {
                    slot.IncreaseAmountFromSlotCurrentPrice((int)priceIncreaseAmount);
                    break;
                }

                availableSlotCount++;
            }
        }
    }
}
