/*
 * Runs a deal that fills empty slots one at a time with randomly picked coin types, hiding some of
 * them by remote config, then charges energy and money and raises a deal event. Deal checks for a
 * free slot, ControlCanDeal and energy, starts an inner coroutine on this object and returns. That
 * coroutine's handle, kept in dealCoroutine, blocks any other deal until the coroutine ends. The
 * counts come from DealCalculations once per deal and each coin pick from
 * DealGetSpawnableCoinInfo. Both helpers are built in Start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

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
    private Coroutine dealCoroutine;
    
    /// <summary>
    /// Coins spawned in the current deal; reset when each deal starts and sent as the event's
    /// SpawnableCoinCount.
    /// </summary>
    public int totalSpawnedCoinCount;
    /// <summary>
    /// Hidden coins dealt so far in this deal, capped by the remote MaxHiddenCoinCountWithDeal.
    /// </summary>
    private int hiddenCoinCount;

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

        if (!HasAnyDealableSlot() || !ControlAndCheckManager.Instance.ControlCanDeal() || !HasEnergyForDeal())
        {
            // HasEnergyForDeal is checked again, so the energy popup opens whenever energy is out,
            // even when the slot or ControlCanDeal check also failed.
            if (!HasEnergyForDeal())
                GamePlayUIController.Instance.DealButton.EnergyPopUpOpened?.Invoke();
            yield break;
        }
        
        // The dealing flag stays set until after the final wait, well after the spawns have
        // started.
        ControlAndCheckManager.Instance.SetIsDealing(true);
        dealCalculations.ResetCounts();
        ResetCounts();

        // These counts are read once, captured by the inner coroutine and decremented there.
        var remainingEmptySlotCount = dealCalculations.GetRemainingEmptySlotCount();
        var spawnableCoinCount = dealCalculations.GetSpawnableCoinCount();
        var reSpawnableCoinCount = dealCalculations.GetReSpawnableCoinCount();
        
        dealCoroutine = StartCoroutine(DealCoroutine());
        IEnumerator DealCoroutine()
        {
            // Each pass takes one empty slot and uses the spawnable count before the respawnable
            // one. For example, with 3 empty slots, 1 spawnable and 1 respawnable: pass one spawns
            // and drops spawnable to 0, pass two spawns and drops respawnable to 0, and pass three
            // finds both counts at zero and breaks, so 2 coins are spawned.
            while (remainingEmptySlotCount > 0)
            {
                var availableSlotIndex = dealCalculations.GetRandomAvailableSlotIndex(0);
                var spawnableCoinInfo = dealGetSpawnableCoinInfo.CalculateAndGetSpawnableCoinInfo(availableSlotIndex);
                
                bool isSpawnableCoinCountZeroOrLess = spawnableCoinCount == 0 || spawnableCoinCount < 0;
                bool isSpawnableCoinCountGreaterThanZero = spawnableCoinCount > 0;
                
                if (isSpawnableCoinCountZeroOrLess && reSpawnableCoinCount <= 0)
                {
                    break;
                }
                
                if (isSpawnableCoinCountGreaterThanZero)
                {
                    // A slot index of -1 or a null coin stops the loop, but only on a pass that
                    // would spawn.
                    if (availableSlotIndex == -1 || spawnableCoinInfo == null) {break;}
                    
                    // The spawn is started as its own coroutine and not awaited, so this loop runs
                    // through all slots within one frame.
                    SpawnIngameOrHiddenCoin(spawnableCoinInfo, availableSlotIndex);
                    totalSpawnedCoinCount++;
                    
                    CalculatedCoinList.Instance.IncreaseCalculatedCoin(spawnableCoinInfo.Index);
                    spawnableCoinCount--;
                } 
                else if (reSpawnableCoinCount > 0)
                {
                    if (availableSlotIndex == -1 || spawnableCoinInfo == null) {break;}
                    
                    SpawnIngameOrHiddenCoin(spawnableCoinInfo, availableSlotIndex);
                    totalSpawnedCoinCount++;
                    
                    CalculatedCoinList.Instance.IncreaseCalculatedCoin(spawnableCoinInfo.Index);
                    reSpawnableCoinCount--;
                }

                remainingEmptySlotCount--;
            }
            
            // This is reached however the loop ended, so each started deal consumes energy and
            // charges the price once.
            CalculateAndGetMoneyFromPlayer();

            // The dealt coins take their points at the end of this frame (SpawnManager.COR_Spawn); the deal
            // ends, and its handle is let go, once they stand there.
            yield return new WaitForSeconds(0.05f);
            // The handle is cleared before the event is raised, so a DEAL handler can start a new
            // deal.
            ResetDealCoroutine();
            ControlAndCheckManager.Instance.SetIsDealing(false);
            RaiseDealEvent(totalSpawnedCoinCount);
            yield break;
        }
    }

    // Once the set number of slots is opened, a dealt coin is hidden by the remote percentage, up to the remote count a deal.
    private void SpawnIngameOrHiddenCoin(CoinInfo spawnableCoinInfo, int i)
    {
        var config = GlobalVariables.FirebaseRemoteConfigData;
        // The integer Random.Range gives 0 to 99, so a percentage of 30 hides a coin on 30 of 100
        // rolls. A percentage of 0 never hides a coin, and 100 always does. Once the cap is
        // reached, no roll is made.
        if (ControlAndCheckManager.Instance.CanDealHiddenCoinAfterOpenXAmountSlot() && hiddenCoinCount < config.MaxHiddenCoinCountWithDeal
            && Random.Range(0, 100) < config.PercentageOfHiddenCoinDeal)
        {
            hiddenCoinCount++;
            StartCoroutine(new SpawnHiddenCoinWithDeal().SpawnCoinWithDeal(SlotController.Instance.SlotSystems[i], 1, spawnableCoinInfo));
            return;
        }
        SpawnIngameCoinWithoutHiddenCoin(spawnableCoinInfo, i);
    }

    private void SpawnIngameCoinWithoutHiddenCoin(CoinInfo spawnableCoinInfo, int i)
    {
        var item = new SpawnIngameCoinWithDeal();
        var availableSlot = SlotController.Instance.SlotSystems[i];
            
        StartCoroutine(item.SpawnCoinWithDeal(availableSlot, 1, spawnableCoinInfo));
    }
    
    private bool IsDealCoroutineRunning()
    {
        return dealCoroutine != null;
    }

    private void ResetDealCoroutine()
    {
        dealCoroutine = null;
    }
    
    private bool HasAnyDealableSlot()
    {
        return SlotController.Instance.HasAnyEmptySlotByGivenSlotType(SlotType.SlotOpened, SlotType.SlotRentable);
    }
    
    // While the energy system runs, no coin is dealt without an energy left (the money is ControlCanDeal's).
    private bool HasEnergyForDeal()
    {
        return EnergyController.Instance.GetEnergySystemType() == EnergySystemType.Closed || !EnergyController.Instance.HasEnergyRanOut();
    }

    private void CalculateAndGetMoneyFromPlayer()
    {
        long calculatedMoney = 0;
        
        EnergyController.Instance.ConsumeEnergy();
        calculatedMoney = (long)GlobalVariables.CurrentLevelData.GetFirstDealPrice();
        // The level's first deal price is stored as its current deal price before it is charged.
        GlobalVariables.CurrentLevelData.SetCurrentDealPrice(calculatedMoney);
        
        spend_data spend = new spend_data();

        spend._spend_currency = LionAnalyticsConstants.GAME;
        spend._spend_amount   = calculatedMoney;
        spend._spend_reason   = "deal";
        spend._spend_category = LionAnalyticsConstants.VIRTUAL;
        spend._spend_screen   = LevelManager.Instance._levelNumber.ToString();

        LionAnalytics.Spend(spend);
        
        // The spend is reported to analytics before the money is taken off as a negative change of
        // the same amount.
        MoneyManager.Instance.ChangeMoneyAmount(-calculatedMoney);
    }
    
    private void ResetCounts()
    {
        totalSpawnedCoinCount = 0;
        hiddenCoinCount = 0;
    }
    
    private void RaiseDealEvent(int spawnableCoinCount)
    {
        // DealCount is always 1; SpawnableCoinCount carries the coins actually spawned.
        GameEventManager.Instance.Raise(new DealEventParameters { DealCount = 1, SpawnableCoinCount = spawnableCoinCount }, EventTypes.DEAL);
    }
}
