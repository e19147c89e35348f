/*
 * Holds the level's coin list and hidden coin materials behind a static instance set in Awake.
 * Start replaces the coin list with an empty one, and SetCoinInfosFromScratch then fills it with
 * one entry per type index. The lookups, closing and material queries index straight into that
 * list, several of them after dropping the sign of a negative type index. Closing a coin can also
 * raise a removal event and take the coin out of the slots. SendStartCompleteAndTargetEvents turns
 * a level-dependent point into screen space and sends start, complete and target messages that
 * carry a level number.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using Random = UnityEngine.Random;

public partial class GameDataContainer : MonoBehaviour
{
    public static GameDataContainer Instance
    {
        get
        {
            return instance;
        }
    }
    
    private static GameDataContainer instance;
    
    public List<CoinHold2> Coins2;
    public List<Material> HiddenCoinMaterials;
    
    private Camera mainCamera;

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        mainCamera = Camera.main;
        
        // Any list assigned in the Inspector is dropped here, so coins exist only after
        // SetCoinInfosFromScratch.
        Coins2 = new List<CoinHold2>();
    }
    
    #region Coin 
    
    #region Get Coin Information
    
    public List<CoinInfo> GetNotClosedOpenedCoins()
    {
        // The result is a new list of the same coin objects, so adding to it or removing from it
        // leaves Coins2 as it was.
        var foundList = new List<CoinInfo>(Coins2.FindAll(item => !item.IsClosed));

        return foundList;
    }
    
    public int GetNotClosedOpenedCoinsCount()
    {
        return GetNotClosedOpenedCoins().Count;
    }
    
    public CoinInfo GetNotClosedOpenedFirstCoin()
    {
        // First throws InvalidOperationException when no coin is open.
        return GetNotClosedOpenedCoins().First();
    }
    
    public Material GetCoinOpenedMaterial(int coinTypeIndex)
    {
        return GetCoinByEnum(coinTypeIndex).Materials[0];
    }
    
    public int GetFirstClosableCoin(int coinTypeIndex)
    {
        // Any positive index gives 1. Zero or a negative index comes back unchanged only if a
        // closed coin of exactly that type exists, and otherwise gives 0. For example, -2 with a
        // closed type -2 coin gives -2.
        if (coinTypeIndex > 0)
        {
            return 1;
        }
        
        foreach (var coin in Coins2)
        {
            if (coin.Type != (AllCoinTypeEnum.CoinType)coinTypeIndex)
            {
                continue;
            }
            
            if (!coin.IsClosed)
            {
                continue;
            }
            
            return coinTypeIndex;
        }
        
        return 0;
    }

    #endregion

    public CoinHold2 GetCalculatedAndSelectedCoinInfo(int coinTypeIndex)
    {
        // The sign is dropped, so -3 and 3 both run CalculateSelectedCoinType for 3 and return
        // Coins2[3].
        var indexVal = Mathf.Abs(coinTypeIndex);
        CalculateSelectedCoinType(indexVal);
        return Coins2[indexVal];
    }
    
    // one-time use method
    public void SetCoinInfosFromScratch(int maxCoinIndexInTable)
    {
        Coins2.Clear();
        
        for (var i = 0; i < maxCoinIndexInTable; i++)
        {
            var AvailableMaterials = SotokolektorController.Instance.CoinInfoSettings[i].Materials;
            var IsArchived = false;
            // Amounts grow tenfold per index: i of 0 gives 1 and i of 3 gives 1000.
            // CoinInfoSettings needs at least maxCoinIndexInTable entries.
            var AmountInThisGame = Mathf.Pow(10f, i);
            
            Coins2.Add(new CoinHold2((AllCoinTypeEnum.CoinType)i, AvailableMaterials, IsArchived, AmountInThisGame));
        }
    }
    
    public CoinInfo GetCoinByEnum(int coinTypeIndex)
    {
        // The sign is not dropped here, so a negative or too large index throws
        // ArgumentOutOfRangeException.
        return Coins2[coinTypeIndex];
    }

    private void IncreaseLastOpenedCoinNumber()
    {
        // A missing value counts as 0, so the first call stores 1.
        var value = PlayerPrefs.GetInt(PLAYER_PREFS.LAST_OPENED_COIN_NUMBER.ToString(), 0) + 1;
        PlayerPrefs.SetInt(PLAYER_PREFS.LAST_OPENED_COIN_NUMBER.ToString(), value);
    }
    
    #region Pointer
    
    private bool HasCoinOpenedWhileGetCoin(int coinTypeIndex) // If the coin is getting, check if there is an open coin or if an opened coin has been created
    {
        var indexVal = Mathf.Abs(coinTypeIndex);
        
        if (GetCoinByEnum(indexVal).AmountInThisGame > 0)
        {
            return GoGetEmptySlot();
        }
        // no: If there are no open coins...
        
        // if there's another pair of tradable hidden coins, get the hidden one...
        var secondEqualCoinBelow = Coins2.Find(l => l.Type == (AllCoinTypeEnum.CoinType)(-indexVal));
        // An InSlot other than -1 leads to GoGetEmptySlot, just as an open coin does.
        if (secondEqualCoinBelow.InSlot != -1)
        {
            return GoGetEmptySlot();
        }

        // there is no non-tradable coin if there is no pair 
        var tradableHiddenCoin = Coins2.Find(l => l.Type is 0);
        
        return tradableHiddenCoin.InSlot == -1;
    }
    
    #endregion
    
    public void SetCloseCoin(int coinTypeIndex, bool deletePhysically = false)
    {
        var indexVal = Mathf.Abs(coinTypeIndex);

        var selectedCoin = GetCoinByEnum(indexVal);

        // An already closed coin returns here, so repeat calls raise no second removal event.
        if (selectedCoin.IsClosed)
        {
            return;
        }
        selectedCoin.CloseCoin();


        if (deletePhysically)
        {
            // The removal event is raised before SlotController removes the coin.
            RaiseCoinRemovedFromGameEvent(indexVal);
            SlotController.Instance.CloseCoin(indexVal);
        }
    }

    public Material GetHiddenCoinMaterial(int value)
    {
        return HiddenCoinMaterials[value];
    }
    
    #endregion

    public void SendStartCompleteAndTargetEvents(bool IsFirstLoading = false)
    {
        var startPoint = gameObject.transform.position;
        var pos = mainCamera.WorldToScreenPoint(startPoint);
        var change = WeldetecApp.Instance.levelController.ReturnCurrentLevel();

        // The level test reads LevelManager, while the number sent comes from levelController.
        // Above level 25, the target start point's world position is used without the screen
        // conversion that the other branches apply.
        if (LevelManager.Instance.ReturnCurrentLevel() > 25)
        {
            pos = TargetManager.Instance.StartPoint.transform.position;
            
            if (IsFirstLoading)
            {
                gameObject.SetActive(true);
                
                startPoint = PointerController.Instance.Pointer.transform.position;
                pos = mainCamera.WorldToScreenPoint(startPoint);
            }
        }else if (WFormController.Instance != null)
        {
            startPoint = WFormController.Instance.Wform.SelectedPortionHeight.transform.position;
            pos = mainCamera.WorldToScreenPoint(startPoint);

            if (IsFirstLoading)
            {
                gameObject.SetActive(true);
                startPoint = WFormController.Instance.Wform.SelectedPortionHeight.transform.position;
                pos = mainCamera.WorldToScreenPoint(startPoint);
                // Only this branch lowers the number sent on first loading; for example, level 7
                // goes out as 6.
                change -= 1;
            }
        }
        else
        {
            var pointer = PointerController.Instance.Pointer.transform;

            startPoint = pointer.transform.position;
            pos = mainCamera.WorldToScreenPoint(startPoint);

            if (IsFirstLoading)
            {
                gameObject.SetActive(true);

                startPoint = pointer.transform.position;
                pos = mainCamera.WorldToScreenPoint(startPoint);
            }
        }
        
        // This is the bottom centre of the screen; on a 1080 by 1920 screen it is (540, 160, 10).
        var target = new Vector3(Screen.width / 2f, Screen.height / 12f, 10);  
        
        // All three messages carry the same level string; START uses the computed point, while
        // COMPLETE and TARGET use the fixed bottom point.
        WeldetecApp.Instance.messagingController.SendGlobalMessage(MessageKeyword.START.NullSafe(), change.ToString(), pos);
            
        WeldetecApp.Instance.messagingController.SendGlobalMessage(MessageKeyword.COMPLETE.NullSafe(), change.ToString(), target);
        
        WeldetecApp.Instance.messagingController.SendGlobalMessage(MessageKeyword.TARGET.NullSafe(), change.ToString(), target);
    }
    
    #region Events
    
    private void RaiseNewCoinOpenedEvent(int openedCoinIndex)
    {
        GameEventManager.Instance.Raise(new NewCoinOpenedEventParameters { OpenedCoinIndex = openedCoinIndex }, EventTypes.NEW_COIN_OPENED);
    }
    
    private void RaiseCoinRemovedFromGameEvent(int removedCoinIndex)
    {
        GameEventManager.Instance.Raise(new CoinRemovedFromGameEventParameters { RemovedCoinIndex = removedCoinIndex }, EventTypes.COIN_REMOVED_FROM_GAME);
    }
    
    private void SendLevelStartEvent()
    {
        analyticsLevelStart();
    }

    private void SendLevelCompleteEvent()
    {
        analyticsLevelComplete();
    }
    
    #endregion
}
