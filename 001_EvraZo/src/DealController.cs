using System.Collections;
using System.Collections.Generic;
using AYellowpaper.SerializedCollections;
using Firebase.RemoteConfig;
using Lofelt.NiceVibrations;
using LionSdk.Stores;
using WeldetecLibrary;
using UnityEngine;
using UnityEngine.UI;

public class DealController : MonoBehaviour
{
    public static DealController Instance
    {
        get
        {
            return instance;
        }
    }
    
    private static DealController instance;
    private List<SlotSystem> availableSlots;
    private Coroutine dealCoroutine;
    
    public int totalSpawnedCoinCount;

    private DealCalculations dealCalculations;
    private DealGetSpawnableCoinInfo dealGetSpawnableCoinInfo;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        dealCalculations = new DealCalculations();
        dealGetSpawnableCoinInfo = new DealGetSpawnableCoinInfo();
    }
    // çift tıklamayı engelle
    public IEnumerator Deal()
    {
        if (IsDealCoroutineRunning())
        {
            yield break;
        }

        if (!HasAnyDealableSlot())
        {
            yield break;
        }
        
        var remainingEmptySlotCount = dealCalculations.GetRemainingEmptySlotCount();
        var spawnableCoinCount = dealCalculations.GetSpawnableCoinCount();
        var remainingSpawnableCoinCount = dealCalculations.GetRemainingSpawnableCoinCount();
        var reSpawnableCoinCount = dealCalculations.GetReSpawnableCoinCount();
        
        dealCalculations.ResetCounts();
        
        dealCoroutine = StartCoroutine(DealCoroutine());
        IEnumerator DealCoroutine()
        {
            while (remainingEmptySlotCount > 0)
            {
                var availableSlotIndex = dealCalculations.GetRandomAvailableSlotIndex(0);
                var spawnableCoinInfo = dealGetSpawnableCoinInfo.CalculateAndGetSpawnableCoinInfo(availableSlotIndex);
                
                if (totalSpawnedCoinCount + dealCalculations.GetTotalCoinOffersInSlot() < remainingSpawnableCoinCount && reSpawnableCoinCount > 0)
                {
                    totalSpawnedCoinCount++;
                    
                    DeleteCoinOffersInSlot(availableSlotIndex);
                    remainingEmptySlotCount++;
                    continue;
                }
                
                bool isSpawnableCoinCountEqualOrZero = spawnableCoinCount == 0 || spawnableCoinCount < 0;
                bool isSpawnableCoinCountGreaterThanZero = spawnableCoinCount > 0;
                
                if (isSpawnableCoinCountEqualOrZero && reSpawnableCoinCount <= 0)
                {
                    break;
                }
                
                if (isSpawnableCoinCountGreaterThanZero)
                {
                    if (availableSlotIndex == -1 || spawnableCoinInfo == null) {break;}
                    
                    SpawnIngameCoinWithoutHiddenCoin(spawnableCoinCount, availableSlotIndex);
                    totalSpawnedCoinCount++;
                    
                    CalculatedCoinList.Instance.IncreaseCalculatedCoin(spawnableCoinInfo.CoinTypeIndex);
                    spawnableCoinCount--;
                } 
                else if (reSpawnableCoinCount > 0)
                {
                    if (availableSlotIndex == -1 || spawnableCoinInfo == null) {break;}
                    
                    SpawnIngameCoinWithoutHiddenCoin(reSpawnableCoinCount, availableSlotIndex);
                    totalSpawnedCoinCount++;
                    
                    CalculatedCoinList.Instance.IncreaseCalculatedCoin(spawnableCoinInfo.CoinTypeIndex);
                    reSpawnableCoinCount--;
                }

                remainingEmptySlotCount--;
            }
            
            CalculateAndGetMoneyFromPlayer();

            ResetDealCoroutine();
            RaiseDealEvent(spawnableCoinCount);
            GameplayController.Instance.ResetDealButtonOptionsAndAction();
            yield break;
        }
    }

    private void SpawnIngameCoinWithoutHiddenCoin(int spawnableCoinCount, int i)
    {
        var item = new SpawnIngameCoinWithDeal();
        var availableSlot = SlotController.Instance.AllSlots[i];
        
        var spawnableCoinInfo = DealController.Instance.dealGetSpawnableCoinInfo.CalculateAndGetSpawnableCoinInfo(i);
            
        StartCoroutine(item.SpawnCoinWithDeal(availableSlot, spawnableCoinCount, spawnableCoinInfo));
    }
    
    private bool IsDealCoroutineRunning()
    {
        return dealCoroutine != null;
    }

    private void ResetDealCoroutine()
    {
        dealCoroutine = null;
    }
    
    private void ShuffleAvailableSlots()
    {
        availableSlots = availableSlots.CustomShuffle();   
    }
    
    private void DeleteCoinOffersInSlot(int slotIndex)
    {
        foreach (var item in SlotController.Instance.AllSlots[slotIndex].AllCoinOffersInThisSlot)
        {
            Destroy(item.gameObject);
        }
        SlotController.Instance.AllSlots[slotIndex].AllCoinOffersInThisSlot.Clear();
    }
    
    private bool HasAnyDealableSlot()
    {
        return SlotController.Instance.IsThereAnyFullSlot();
    }
    
    private void CalculateAndGetMoneyFromPlayer()
    {
        long caluculatedMoney = 0;
        
        WeldetecApp.Instance.playerController.DecreaseHandCount(1);
        caluculatedMoney = 50000;
        
        spend_data spend = new spend_data();

        spend._spend_currency = LionAnalyticsConstants.GAME;
        spend._spend_amount   = (float)caluculatedMoney;
        spend._spend_reason   = "deal";
        spend._spend_category = LionAnalyticsConstants.VIRTUAL;
        spend._spend_screen   = LevelController.Instance.ReturnCurrentLevel().ToString();

        LionAnalytics.Spend(spend);
        
        WeldetecApp.Instance.playerController.DecreaseMoney(caluculatedMoney);
        MenuController.Instance.ShowTakenPriceInDealButton((int)caluculatedMoney);
    }
    
    private void ResetCounts()
    {
        totalSpawnedCoinCount = 0;
    }
    
    private void RaiseDealEvent(int spawnableCoinCount)
    {
        GameEvents.InvokeOnDeal(spawnableCoinCount);        
    }
}
