/*
 * Creates coins from one prefab and places them into table slots and offer UIs. The two coroutines
 * spawn coinCount coins one at a time, each followed by a placement step, a short pause and the
 * spawn sound. The transparent-coin methods spawn all coins at once and hand the list to the
 * normal or frozen offer UI. Every spawn writes usage type, reason, index and guiid into the
 * coin's data controller, then calls SpawnHiddenCoinsQuestionMark, which moves the one shared
 * FreeAdIconController badge onto hidden coins with the same index. SetCoinLocation then either
 * registers the coin with its slot or defers it to NotInitializedCoins.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Random = UnityEngine.Random;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SpawnManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake only. A later SpawnManager does not replace it and is not destroyed.
    /// </summary>
    private static SpawnManager instance;

    public static SpawnManager Instance
    {
        get
        {
            return instance;
        }
    }

    [SerializeField] private Transform underDealButtonPosition;
    [SerializeField] private CoinScript spawnableCoin;
    

    public FreeAdController FreeAdIconController;
    
    public QuestionMark QuestionMarkIcon;

    public FrozenCoinOfferMesh FrozenCoinOfferMesh;

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
    }

    private void Start() {
        
    }

    /// <summary>
    /// Runs one iteration per coin for i = 1..coinCount, so coinCount 3 spawns three coins and 0 or
    /// less spawns none. Each coin costs an end-of-frame wait, 0.05 s and another end-of-frame
    /// wait, so three coins take a little over 0.15 s.
    /// </summary>
    public IEnumerator COR_Spawn(SlotSystem slotSystem, CoinUsageType coinUsageType,
        CoinSpawnReason coinSpawnReason, int spawnableCoinIndex, int coinCount, bool spawnAfterMerge, string guiid)
    {
        var spawnDelay = 0f;
        
        for (var i = 1; i <= coinCount; i++)
        {
            yield return new WaitForEndOfFrame();

            // spawnDelay is always 0.05 by the time it is used; its initial 0 is never waited on.
            spawnDelay = 0.05f;

            var spawnedCoin = SpawnCoin(coinUsageType, coinSpawnReason, spawnableCoinIndex, guiid,
                slotSystem.SlotPlacePoint);

            SetCoinLocation(slotSystem, spawnAfterMerge, spawnedCoin);

            yield return new WaitForSeconds(spawnDelay);

            AudioManager.Instance.PlaySoundSpawn();   
            
            yield return new WaitForEndOfFrame();         
        }
    }

    /// <summary>
    /// Same timing as COR_Spawn, but coins go through SpawnFrozenClaimedCoin. The badge check there
    /// uses the slot of the frozen offer's current reward item instead of the target slot.
    /// </summary>
    public IEnumerator COR_SpawnClaimedCoinsFromFrozenOffer(SlotSystem slotSystem, int spawnableCoinIndex,
        int coinCount, bool spawnAfterMerge, string guiid)
    {
        var spawnDelay = 0f;

        for (var i = 1; i <= coinCount; i++)
        {
            yield return new WaitForEndOfFrame();

            spawnDelay = 0.05f;

            var spawnedCoin = SpawnFrozenClaimedCoin(spawnableCoinIndex, guiid, slotSystem.SlotPlacePoint, NewFrozenCoinOfferUI.Instance.currentRewardCoinItem.rewardCoinItemGraphic.slotPlacePoint);

            SetCoinLocation(slotSystem, spawnAfterMerge, spawnedCoin);

            yield return new WaitForSeconds(spawnDelay);

            AudioManager.Instance.PlaySoundSpawn();   
            
            yield return new WaitForEndOfFrame();         
        }
    }

    /// <summary>
    /// Despite the COR prefix, this is an ordinary method that returns immediately. Each coin gets
    /// TransparentForAdsCoin and the shared transparent guiid, so SpawnCoin places it at the column
    /// parent position. The finished list is passed to NormalCoinOfferUI before the reward quantity
    /// is refreshed from the active rewarded-ads data.
    /// </summary>
    public List<CoinScript> COR_SpawnTransparentCoinsForRewardedAdsNormal(SlotSystem slotSystem,
        CoinSpawnReason coinSpawnReason, int spawnableCoinIndex, int coinCount)
    {
        var spawnableCoinsForAds = new List<CoinScript>();

        for (var i = 1; i <= coinCount; i++)
        {
            var spawnedCoin = SpawnCoin(CoinUsageType.TransparentForAdsCoin, coinSpawnReason, spawnableCoinIndex,
                TagStrings.Generic_GUIID_Tags.TransparentCoinGUIID, slotSystem.SlotPlacePoint);
            
            spawnableCoinsForAds.Add(spawnedCoin);

            // Reparented after SpawnCoin, which first instantiated the coin under the
            // SlotController, so the coin ends up under the place point.
            spawnedCoin.transform.parent = slotSystem.SlotPlacePoint.transform;
        }
        
        NormalCoinOfferUI.Instance.SyncTransparentCoinsForRewardedAdsNormal(spawnableCoinsForAds);
        NormalCoinOfferUI.Instance.RAdsRewardCoinItemUI.RewardQuantity =
            NormalCoinOfferUI.Instance.rewardedAdsDataController.RewardedAdsActiveSO.GetGrantedReward();
        NormalCoinOfferUI.Instance.RAdsRewardCoinItemUI.SetRewardQuantity();

        return spawnableCoinsForAds;
    }

    /// <summary>
    /// Mirrors the normal variant step for step but syncs with NewFrozenCoinOfferUI.
    /// </summary>
    public List<CoinScript> COR_SpawnTransparentCoinsForRewardedAdsForFrozen(SlotSystem slotSystem,
        CoinSpawnReason coinSpawnReason, int spawnableCoinIndex, int coinCount)
    {
        var spawnableCoinsForAds = new List<CoinScript>();

        for (var i = 1; i <= coinCount; i++)
        {
            var spawnedCoin = SpawnCoin(CoinUsageType.TransparentForAdsCoin, coinSpawnReason, spawnableCoinIndex,
                TagStrings.Generic_GUIID_Tags.TransparentCoinGUIID, slotSystem.SlotPlacePoint);
            
            spawnableCoinsForAds.Add(spawnedCoin);

            spawnedCoin.transform.parent = slotSystem.SlotPlacePoint.transform;
        }
        
        NewFrozenCoinOfferUI.Instance.SyncTransparentCoinsForRewardedAdsFrozen(spawnableCoinsForAds);
        NewFrozenCoinOfferUI.Instance.RAdsRewardCoinItemUI.RewardQuantity = NewFrozenCoinOfferUI.Instance.rewardedAdsDataController.RewardedAdsActiveSO.GetGrantedReward();
        NewFrozenCoinOfferUI.Instance.RAdsRewardCoinItemUI.SetRewardQuantity();
        
        return spawnableCoinsForAds;
    }

    private CoinScript SpawnCoin(CoinUsageType coinUsageType, CoinSpawnReason coinSpawnReason,
        int spawnableCoinIndex, string guiid, SlotPlacePoint slotPlacePoint)
    {
        // The search starts at the place point's parent, and the coin is first instantiated under
        // that SlotController's transform. Usage types that are not handled in the switch keep
        // this parent.
        var tableSlotController = slotPlacePoint.transform.parent.GetComponentInParent<SlotController>();
        
        var _spawnableCoin = Instantiate(spawnableCoin, tableSlotController.transform);
        

        _spawnableCoin.coinUsageType = coinUsageType;
        _spawnableCoin.coinSpawnReason = coinSpawnReason;
        // Hidden coins whose flag is false are skipped by SpawnHiddenCoinsQuestionMark, so this
        // flag makes the new coin eligible for the badge.
        _spawnableCoin.coinDataController.SpawnableCoin.Value = true;
        // SpawnHiddenCoinsQuestionMark matches hidden coins by comparing this field to
        // spawnableCoinIndex.
        _spawnableCoin.coinDataController.wasntSpawnableCoin = spawnableCoinIndex;
        _spawnableCoin.coinDataController.guiid = guiid;

        // Any usage type not listed here, FROZEN_COIN_OFFER_CLAIMED_COIN included, keeps the
        // parent and position given by Instantiate.
        switch (coinUsageType)
        {
            case CoinUsageType.InGameCoin: 
                _spawnableCoin.transform.parent = slotPlacePoint.SlotColumnCoinsParent;
                // In-game coins take the column position with y fixed at 0.15. Transparent and
                // hidden coins below take the column position unchanged and keep the
                // SlotController parent.
                _spawnableCoin.transform.position = GetCoinSpawnPosition(slotPlacePoint);
                _spawnableCoin.transform.localRotation = new Quaternion(0,0,0,0);
                
                break;
            
            case CoinUsageType.FROZEN_COIN_OFFER_NORMAL_COIN: 
                // Frozen-offer coins are reparented under this manager and snapped to a UI anchor:
                // the under-deal button for normal coins, the offer's white background for special
                // coins.
                SetCoinFlyingOfferCoinLocation(_spawnableCoin, underDealButtonPosition.transform, 1f, 1f);
                
                break;
            
            case CoinUsageType.FROZEN_COIN_OFFER_SPECIAL_COIN:
                SetCoinFlyingOfferCoinLocation(_spawnableCoin, FrozenCoinOfferMesh.whiteBGImage.transform, 0f, 0.5f);
                
                break;
            
            case CoinUsageType.TransparentForAdsCoin:
                _spawnableCoin.transform.position = slotPlacePoint.SlotColumnCoinsParent.position;

                break;
            
            case CoinUsageType.HiddenCoin:
                _spawnableCoin.transform.position = slotPlacePoint.SlotColumnCoinsParent.position;

                break;
        }

        // Runs for every spawned coin, whatever its usage type, so each spawn re-evaluates where
        // the shared badge sits.
        SpawnHiddenCoinsQuestionMark(tableSlotController, spawnableCoinIndex);

        return _spawnableCoin;
    }

    private CoinScript SpawnFrozenClaimedCoin(int spawnableCoinIndex, string guiid,
        SlotPlacePoint slotPlacePoint, SlotPlacePoint slotPlacePointForVisually)
    {
        // Unlike SpawnCoin, the claimed coin is created directly under the target column parent.
        var _spawnableCoin = Instantiate(spawnableCoin, slotPlacePoint.SlotColumnCoinsParent);

        _spawnableCoin.coinUsageType = CoinUsageType.FROZEN_COIN_OFFER_CLAIMED_COIN;
        _spawnableCoin.coinSpawnReason = CoinSpawnReason.ByClaimedRewardCoin;
        _spawnableCoin.coinDataController.SpawnableCoin.Value = true;
        _spawnableCoin.coinDataController.wasntSpawnableCoin = spawnableCoinIndex;
        _spawnableCoin.coinDataController.guiid = guiid;

        _spawnableCoin.transform.position = GetCoinSpawnPositionForClaimedFrozenCoinOffer(slotPlacePoint);

        _spawnableCoin.transform.localRotation = new Quaternion(0,0,0,0);

        // The badge search uses the reward item's slot, found with GetComponent on its column
        // parent, so that transform itself must carry a SlotController.
        SpawnHiddenCoinsQuestionMark(slotPlacePointForVisually.SlotColumnCoinsParent.GetComponent<SlotController>(), spawnableCoinIndex);

        return _spawnableCoin;
    }

    private void SetCoinLocation(SlotSystem slotSystem, bool spawnAfterMerge, CoinScript spawnedCoin)
    {
        // When spawnAfterMerge is true, the coin is only queued in NotInitializedCoins: no block
        // animation, no slot registration and no reparent to SpawnTransform.
        if (spawnAfterMerge)
        {
            slotSystem.SlotPlacePoint.NotInitializedCoins.Add(spawnedCoin);
        }
        else
        {
            switch (spawnedCoin.coinUsageType)
            {
                case CoinUsageType.InGameCoin:
                case CoinUsageType.HiddenCoin:
                    spawnedCoin.coinVisualController.EnableBlock(true, 0.25f, 0f);                    
                    
                    // In-game and hidden coins join the slot's object list. Hidden coins also
                    // start CheckHiddenCoins as a coroutine on the opened slot, so it runs on that
                    // slot's MonoBehaviour.
                    slotSystem.SlotPlacePoint.AddObjectToList(spawnedCoin);
                    if (spawnedCoin.coinUsageType == CoinUsageType.HiddenCoin)
                        slotSystem.GetSlotOpened().StartCoroutine(slotSystem.GetSlotOpened().CheckHiddenCoins());
                    
                    break;
                
                case CoinUsageType.TransparentForAdsCoin:
                    spawnedCoin.coinVisualController.EnableBlock(true, 0.25f, 0f);                    

                    // Only coins carrying the transparent guiid are registered in the slot list.
                    // Any other guiid is deferred to NotInitializedCoins, like a post-merge spawn.
                    if (spawnedCoin.coinDataController.guiid == TagStrings.Generic_GUIID_Tags.TransparentCoinGUIID)
                    {
                        slotSystem.SlotPlacePoint.AddObjectToList(spawnedCoin);
                    }
                    else
                    {
                        slotSystem.SlotPlacePoint.NotInitializedCoins.Add(spawnedCoin);
                    }
                    
                    break;

                case CoinUsageType.FROZEN_COIN_OFFER_NORMAL_COIN:
                    spawnedCoin.coinVisualController.EnableBlock(true, 0.25f, 0f);                    

                    break;
                
                case CoinUsageType.FROZEN_COIN_OFFER_SPECIAL_COIN:
                    spawnedCoin.coinVisualController.EnableBlock(true, 0.25f, 0f);                    

                    break;
                
                case CoinUsageType.FROZEN_COIN_OFFER_CLAIMED_COIN:                    
                    spawnedCoin.coinVisualController.EnableBlock(true, 0.25f, 0f);
                    
                    break;
            }
            
            // Every non-deferred coin, including usage types not in the switch, is finally
            // reparented to its SpawnTransform.
            SetCoinLocation(spawnedCoin);
        }
    }

    private void SetCoinLocation(CoinScript spawnedCoin)
    {
        // SpawnTransform is assigned in SpawnHiddenCoinsQuestionMark, for matching hidden coins,
        // as their parent at that moment.
        spawnedCoin.transform.parent = spawnedCoin.SpawnTransform;
    }

    private void SetCoinFlyingOfferCoinLocation(CoinScript spawnedCoin, Transform targetPoint, float delayToMove, float duration)
    {        
        // The parent is set before the world position, so the coin lands exactly on the target
        // regardless of this manager's transform. Scale and rotation are then reset relative to
        // that parent and the world.
        spawnedCoin.transform.parent = transform;
        
        spawnedCoin.transform.position = targetPoint.position;       
    
        spawnedCoin.transform.localScale = new Vector3(1, 1, 1);
        
        spawnedCoin.transform.rotation = Quaternion.Euler(0,0,0);
    }

    /// <summary>
    /// Keeps the column's x and z but fixes world y at 0.15, so a column at (2, 0.4, 5) gives (2,
    /// 0.15, 5).
    /// </summary>
    private Vector3 GetCoinSpawnPosition(SlotPlacePoint slotPlacePoint)
    {
        var position = slotPlacePoint.SlotColumnCoinsParent.position;
        
        position.y = 0.15f;

        return position;
    }

    /// <summary>
    /// Computes exactly the same value as GetCoinSpawnPosition.
    /// </summary>
    private Vector3 GetCoinSpawnPositionForClaimedFrozenCoinOffer(SlotPlacePoint slotPlacePoint)
    {
        var position = slotPlacePoint.SlotColumnCoinsParent.position;
        
        position.y = 0.15f;
        
        return position;
    }

    public void SpawnHiddenCoinsQuestionMark(SlotController slotController, int spawnableCoinIndex)
    {
        var allHiddenCoinsInSlot = new List<CoinScript>();

        // Every entry in SpawnableObjects is cast to CoinScript, so a non-CoinScript entry throws
        // InvalidCastException.
        foreach (var spawnableObject in slotController.spawnableSlotDataController.SpawnableObjects)
        {
            var coin = (CoinScript)spawnableObject;

            if (coin.coinUsageType == CoinUsageType.HiddenCoin
                && coin.coinDataController.wasntSpawnableCoin == spawnableCoinIndex)
            {
                allHiddenCoinsInSlot.Add(coin);
            }
        }

        for (var j = 0; j < allHiddenCoinsInSlot.Count; j++)
        {
            var hiddenCoin = allHiddenCoinsInSlot[j];

            // Only hidden coins still flagged spawnable receive the badge.
            if (!allHiddenCoinsInSlot[j].coinDataController.SpawnableCoin.Value)
            {
                continue;
            }
            
            // The coin's pose is captured before ShowFreeAdsIcon receives the coin's transform,
            // and it is restored afterwards.
            var tempHiddenCoinPosition = hiddenCoin.transform.position;
            var tempHiddenCoinRotation = hiddenCoin.transform.rotation;
            
            // Records the current parent so that SetCoinLocation later reparents the coin back
            // here.
            hiddenCoin.SpawnTransform = hiddenCoin.transform.parent;
            
            // The one badge stays with an offer it shows until the offer goes.
            if (FreeAdIconController.gameObject.activeSelf && FreeAdIconController.belongingSlotItemBase != null
                && FreeAdIconController.belongingSlotItemBase.GetComponentInParent<SlotSystem>().ExtraCoinOfferController.GetIsCoinOfferActivation())
                return;
            // There is a single badge, so each matching coin in turn takes it over, and the last
            // coin processed keeps it. The return above stops the whole method, leaving any
            // remaining coins untouched.
            FreeAdIconController.belongingSlotItemBase = hiddenCoin.MemberOfSlotPlacePoint.GetComponentInParent<SlotOpened>();
            hiddenCoin.SetAttachedAdIconController(FreeAdIconController);

            FreeAdIconController.ShowFreeAdsIcon(hiddenCoin.transform);

            // With the question mark alive, only position is restored and the badge image takes
            // the coin's rotation. Otherwise the coin's position and rotation are both restored.
            if (QuestionMarkIcon.isQuestionMarkAlive)
            {
                FreeAdIconController.SetImageRotation(tempHiddenCoinRotation);
                
                hiddenCoin.transform.position = tempHiddenCoinPosition;
            }
            else
            {
                hiddenCoin.transform.position = tempHiddenCoinPosition;
                
                hiddenCoin.transform.rotation = tempHiddenCoinRotation;
            }
        }
    }
}
