/*
 * A merge-game slot holds coins on an ordered list of place points and groups them into bundles by
 * each coin's BundleCount. It merges the highest-numbered bundle of two or more coins into one
 * coin at the first point, and after a merge it may grant coin, money or freeze offers. OnEnable
 * subscribes save handlers and plays an intro that ends by making the slot clickable. Merge guards
 * with isMerging and runs MergeSequence, which ends by clearing the flag and raising
 * HAS_MERGEABLE_SLOT, and that event triggers a save. Every bundle query starts from
 * GetAllAttachedCoins, so bundle order follows slot order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using Random = UnityEngine.Random;

/// <summary>
/// This script was prepared for the Merge game and
/// !!! IMPORTANT ~ DOESN'T SUITABLE WITH BASE GAME !!!
/// Merge Slot Script.
/// </summary>
public class SlotOpened : SlotBase, ICoinTransfer, IPointsInSlot, ISlideCoinInSlot, IMerge, ICoinOffer {
   /// <summary>
   /// Owning slot system; nearly every method reaches through it for the UI coin controller,
   /// spawner, offer controller and target panel.
   /// </summary>
   [Space(10f)]
   [SerializeField] private SlotSystem parentSlotSystem;
   [SerializeField] private SlotOpenedDecorator slotOpenedDecorator;
   [Space(10f)]
   [SerializeField] private List<SlotPlacePoint> slots;
   [Space(10f)]
   [SerializeField] private Transform moneyVirtualSpawnPoint;
   [SerializeField] private Transform moneyIndicatorSpawnPoint;
   [Space(10f)]
   public UnityAction OnMergeable;
   public UnityAction OnStopMergeable;
   public UnityAction<bool, bool> OnPlayDisappearParticle;
   public UnityAction OnSlotSaveAction;
   public UnityAction<bool, float> TutorialHandActivationAction;
   /// <summary>
   /// Killed in Awake and OnDisable; whenever it is non-null at those points, all place points are
   /// made visible again.
   /// </summary>
   private Tween moveForDisappearTween;
   /// <summary>
   /// Lets Merge start at most one MergeSequence at a time; it is set before the coroutine starts
   /// and cleared at its end.
   /// </summary>
   private bool isMerging = false;
   [SerializeField] private OptionalShadow optionalShadow;
   /// <summary>
   /// Serialized coin data whose offer conditions choose the XSameCoin offer, unlike
   /// ShowVirtualCoinOfferIfPossible, which reads the parent's opened-slot info.
   /// </summary>
   [SerializeField] private CoinInfo coinInfo;

   /// <summary>
   /// If a tween already exists when Awake runs, it is stopped and the points are shown, so the
   /// slot does not stay half-hidden.
   /// </summary>
   private void Awake() {
      // Awake method is execute by frame order. If it is not null when the awake is called last onwards
      if (moveForDisappearTween != null) {
         moveForDisappearTween.Kill();
         slots.ForEach(x => x.SetVisiblePoint(true));
      }
   }

   // Executes the first registered methods on scene load
   private void OnEnable() {
      // Created now but used only inside the ball-move callback, to delay showing the coin.
      Tween waitForcreateIndicatorMerge = UtilsMethod.CreateWaitForTweenBaseOnTimeScale(1);
      VibrationController.Instance.RigidImpactHaptic();
      // The coin, the UI canvas and the background start hidden, and the shadow starts visible;
      // the callback below restores them.
      slotOpenedDecorator.DisableVisibleCoin();
      parentSlotSystem.UICoinController.DoCanvasGroupAlpha(0);
      optionalShadow.SetVisible();
      optionalShadow.DisableBackground();
      RaiseSlotOpenedOnEnableEvent();
      // Each subscription is paired with an UnSubscribe in OnDisable with the same handler, so
      // deals, transfers and merge results each trigger one save.
      GameEventManager.Instance.Subscribe(EventTypes.DEAL, OnSlotSave);
      GameEventManager.Instance.Subscribe(EventTypes.TRANSFER_COMPLETE, OnSlotSave);
      GameEventManager.Instance.Subscribe(EventTypes.HAS_MERGEABLE_SLOT, OnSlotSave);
      ShowVirtualCoinOfferIfPossible(parentSlotSystem.CoinOpenedSlot.GetOpenedSlotInfo());
      // After the balls finish moving, three delayed steps run: the coin is shown after the
      // one-unit wait, coins slide after 0.5, and after another 0.5 the shadow hides, the UI fades
      // in and the slot becomes clickable.
      parentSlotSystem.UICoinController.MoveBallAppropriateCountStart(parentSlotSystem, () => {
         UseCaseMethod.CreateDelayedMethod(slotOpenedDecorator.ShowVisibleCoin, waitForcreateIndicatorMerge);
         UseCaseMethod.CreateDelayedMethod(SlideAllCoinsToBack, UtilsMethod.CreateWaitForTweenBaseOnTimeScale(0.5f));
         UseCaseMethod.CreateDelayedMethod(() => {
            optionalShadow.SetInvisible();
            parentSlotSystem.UICoinController.DoCanvasGroupAlpha(1, 0.3f);
            SetIsClickable(true);
         }, UtilsMethod.CreateWaitForTweenBaseOnTimeScale(0.5f));
      });
   }

   // Executes the last registered methods on scene end
   private void OnDisable() {
      GameEventManager.Instance.UnSubscribe(EventTypes.DEAL, OnSlotSave);
      GameEventManager.Instance.UnSubscribe(EventTypes.TRANSFER_COMPLETE, OnSlotSave);
      GameEventManager.Instance.UnSubscribe(EventTypes.HAS_MERGEABLE_SLOT, OnSlotSave);
      // A slot that never finished its intro is not clickable, so it only unsubscribes and skips
      // the merge and reset.
      if (!GetIsClickable())
         return;
      if (Manager.Instance.gameManager.GetAllowForSlotSaveOnDisable()) {
         if(SplashSceneLoadingBarController.Instance == null) {
            // The 0.5 reward is cast to int in MergeSequence and becomes 0, so it adds no extra
            // coins to coinCount.
            Merge(0.5f);
         }
         moveForDisappearTween?.Kill();
         moveForDisappearTween = null;
         parentSlotSystem.ResetBackgroundsTween();
         parentSlotSystem.UICoinController.DoCanvasGroupAlpha(1, 0.5f);
         // Detaches this slot from its parent system after the background tweens and UI alpha are
         // restored.
         parentSlotSystem.RemoveSlotOpenedParentSystem();
         slots.ForEach(x => x.SetVisiblePoint(true));
      }
   }

   private void Start() {
      // Logs the save-and-reload table entry with the parent system's name.
      LogTable(LogTableType.MergeSlotsSaveAndReload);
   }
   private void LogTable(LogTableType logTableType) {
      Extensions.Log(logTableType + " " + parentSlotSystem.name);
   }

   private void RaiseSlotOpenedOnEnableEvent() {
      // Announces activation with this slot's index so listeners can tell which opened slot came
      // up.
      GameEventManager.Instance.Raise(new SlotOpenActivateEventParameters { SlotIndex = SlotIndex }, EventTypes.SLOT_OPEN_ACTIVATE);
   }

   #region Slot Mergeable Controller
   public void StopMergeableParticle() {
      OnStopMergeable?.Invoke();
   }

   public void PlayMergeableParticle() {
      OnMergeable?.Invoke();
   }

   /// <summary>
   /// Slot hand activation for tutorial
   /// </summary>
   /// <param name="value"></param>
   /// <param name="delayTime"></param>
   public void TutorialHandActivation(bool value, float delayTime) {
      TutorialHandActivationAction?.Invoke(value, delayTime);
   }
   #endregion

   #region Merge Parameters
   public void IsMergeableSlot(object parameters) {}

   /// <summary>
   /// True only when every point is used, every attached coin shares the index of the coin on the
   /// last used point, and there is more than one coin. Example: four points all holding index-3
   /// coins give count 4, lastLevelCoin 4 and slots.Count 4, so the result is true; with one point
   /// empty, count is 3 and the result is false.
   /// </summary>
   public bool IsMergeableSlot() {
      int count = slots.FindAll(x => x.IsPointUsed).Count;
      var lastFullPoint = GetLastFullSlotPlacePoint();
      int lastLevelCoin = lastFullPoint == null ? 0 : GetAllAttachedCoins().FindAll(x => x.Index == lastFullPoint.AttachedObject.Index).Count;
      if (lastLevelCoin == count && count == slots.Count && GetAllAttachedCoins().Count != 1) {
         return true;
      }
      return false;
   }

   public void SetIsMerging(bool value) {
      isMerging = value;
   }

   public bool GetIsMerging() {
      return isMerging;
   }
   #endregion

   public void Merge(float rewardCoinAmountForMerge, bool IsCombo = false) {
      // A second call while a sequence runs, or a slot with one coin or none, does nothing.
      if (GetIsMerging() || GetAllAttachedCoins().Count <= 1)
         return;
      // A coroutine can't start on an inactive slot, and a merge needs a run of two or more coins.
      if (!gameObject.activeInHierarchy || !GetAllCoinBundles().Exists(x => x.Count > 1))
         return;

      // The flag is set before the coroutine starts, so a repeat call in the same frame returns at
      // the first guard.
      SetIsMerging(true);
      StartCoroutine(MergeSequence(rewardCoinAmountForMerge, IsCombo));
   }

   /// <summary>
   /// Captures the target-reached flag and the last mergeable bundle once, then computes the spawn
   /// index and price before any coin is destroyed. The first coin of the bundle is the one the
   /// others move onto.
   /// </summary>
   public IEnumerator MergeSequence(float rewardCoinAmountForMerge, bool IsCombo = false) {
      bool isTargetReached = SceneSingleton.isTargetReached;
      var lastOrderCoinBundle = GetLastOrderCoinBundle();
      var sumCoinScript = lastOrderCoinBundle[0];
      int indexSpawnableCoin = CoinManagerOpened.Instance.GetSpawnableCoinIndex(lastOrderCoinBundle);
      int calculatedPrice = CoinManagerOpened.Instance.GetCalculatedPrice(lastOrderCoinBundle);
      // Shared countdown: each per-coin coroutine lowers it, and the main sequence waits for it to
      // reach zero.
      int movingCoinCount = lastOrderCoinBundle.Count - 1;
      // Starts at 1 so the first coin stays in place as the merge target.
      for (var i = 1; i < lastOrderCoinBundle.Count; i++) {
         // Declared inside the loop body, so each nested iterator captures its own coin.
         var coin = lastOrderCoinBundle[i];
         StartCoroutine(MergeAnimationSequnce());

         IEnumerator MergeAnimationSequnce() {
            // Each coin waits 0.5 + MoveTime plus 0.2 when the target was reached, or plus 0.3
            // otherwise. Example: MoveTime 0.4 gives 1.1 s or 1.2 s.
            if (isTargetReached) {
               yield return new WaitForSeconds(.5f + coin.MoveTime + .2f);
            } else {
               yield return new WaitForSeconds(.5f + coin.MoveTime + .3f);
            }
            // A zero-duration move snaps the coin onto the target; the yield still waits for the
            // tween to complete.
            Tween coinMove = coin.transform.DOMove(sumCoinScript.transform.position, 0f);
            yield return coinMove.WaitForCompletion();
            movingCoinCount--;
            Extensions.Log("Merge");
         }
      }
      
      // Breakables are re-enabled from the merge 5 units later, whatever the remaining sequence
      // takes.
      UseCaseMethod.CreateDelayedMethod(parentSlotSystem.CoinBreakerSlot.SetBreakableFromMerge, 5f);
      yield return new WaitForSeconds(0.5f);
      // The bundle goes once each of its coins has moved onto the first.
      yield return new WaitUntil(() => movingCoinCount == 0);
      // Example: a bundle of 3 with reward 0.5 gives 3 + 0 - 1 = 2.
      int coinCount = lastOrderCoinBundle.Count + (int) rewardCoinAmountForMerge - 1;
      RaiseMergeEvent(IsCombo ? 1 : 0, lastOrderCoinBundle[0].Index);
     
      // Both offer checks run before the bundle is destroyed; the XSameCoin check reads
      // GetLastOrderCoinBundle again to compute its price.
      CoinOfferActivationAfterTargetReach(lastOrderCoinBundle[0].Index, coinCount);
      CoinOfferActivationAfterXSameCoin(lastOrderCoinBundle[0].Index, coinCount);
      lastOrderCoinBundle.DestroyYourself();
      
      // The level-up particle plays only when the merged index equals the spawner's last spawned
      // coin index.
      if (indexSpawnableCoin == parentSlotSystem.CoinSpawnerSlot.LastSpawnedCoinIndex) {
         var levelUpParticle = parentSlotSystem.CoinOpenedSlot.GetOpenedSlotInfo().LevelUpParticleObject;
         levelUpParticle.Play();
      }
      RaiseNewCoinOpenedEvent(indexSpawnableCoin);
      // The merged coin always lands on the first place point with the price computed at the
      // start.
      parentSlotSystem.CoinSpawnerSlot.SpawnMergedCoin(parentSlotSystem, slots[0], indexSpawnableCoin, calculatedPrice, SlotCoinType.LastOrder);
      var targets = GlobalVariables.CurrentLevelData.GetTargetList();
      // A target is reached when the current target index is still within the list and the new
      // coin's index meets or passes that target's coin index.
      if (GlobalVariables.CurrentLevelData.GetCurrentTargetIndex() < targets.Count && indexSpawnableCoin >= targets[GlobalVariables.CurrentLevelData.GetCurrentTargetIndex()].TargetCoinIndex)
         TargetController.Instance.RaiseTargetReachEvent(true);

      yield return new WaitForSeconds(0.5f);

      // The flag clears first so the mergeable check runs on the settled table; the raised event
      // also triggers OnSlotSave through the subscription.
      SetIsMerging(false);
      RaiseIsMergeableEvent();

      Extensions.Log("IT IS WORKED!");
   }

   #region Coin Spawn Condition
   /// <summary>
   /// Spawns coinCount coins of the given index, each dropped at a random spot in the spawner's
   /// drop box and bound to an empty point. Each iteration needs an empty point, so callers bound
   /// the count by the empty count or check that the slot is not full.
   /// </summary>
   private void SpawnCoinsAfterMerge(int spawnableCoinIndex, int coinCount) {
      // Local variable that shadows the serialized coinInfo field.
      CoinInfo coinInfo = parentSlotSystem.CoinSpawnerSlot.CoinScriptables[spawnableCoinIndex];
      var dropAreaList = parentSlotSystem.CoinSpawnerSlot.DropModule;
      Vector3 velocity = Vector3.zero;
      for (int i = 0; i < coinCount; i++) {
         SlotPlacePoint freeSlotPlacePoint = GetEmptySlotPlacePoints(1)[0];
         CoinScript coin = CoinManagerOpened.Instance.CreateCoin(coinInfo.CoinType);
         // Offsets are centred on spawnPos: a drop box 2 wide gives x between -1 and 1; y stays at
         // spawn height.
         float x = Random.Range(-dropAreaList.x / 2, dropAreaList.x / 2);
         float z = Random.Range(-dropAreaList.z / 2, dropAreaList.z / 2);
         Vector3 position = parentSlotSystem.CoinSpawnerSlot.spawnPos + new Vector3(x, 0, z);

         coin.Initialize(coinInfo.Index, SlotCoinType.MergeReward, spawnableCoinIndex);
         coin.SetSpawnedCoinInformation(position, ref velocity, parentSlotSystem, freeSlotPlacePoint, 0.3f);
      }
   }
   #endregion

   #region ICoinTransfer ~~ func(GetLastOrderCoinBundle, GetAllCoinBundles, GetAllHiddenCoins, GetCoinBundleByGuid)
   // Mergelemesi için servis vereceğimiz CoinBundle önerisi
   public List<CoinScript> GetLastOrderCoinBundle() {
      // Picks the highest-numbered bundle with more than one coin; with none, it logs and returns
      // an empty list.
      var lastBundle = GetAllCoinBundles().FindAll(x => x.Count > 1);
      if(lastBundle.Count == 0) {
         Extensions.Log("UNCAUGHT ERROR! LastBundle Is Null");
         return new List<CoinScript>();
      }
      return lastBundle[lastBundle.Count - 1];
   }

   // Hiddenlanmış  coinleri öncelikli alan LastOrder coinBundle servisi
   public List<CoinScript> GetLastOrderCoinBundleIfHiddenCoins() {
      // Gathers every coin from the mergeable bundles; if any of them is not clickable, the whole
      // union is destroyed and the search starts again on what remains.
      var lastBundle = GetAllCoinBundles().FindAll(x => x.Count > 1);
      var unionList = new List<CoinScript>();
      lastBundle.ForEach(x => unionList.AddRange(x));
      if(unionList.FindAll((x => x.GetIsClickable() == false)).Count > 0) {
         unionList.DestroyYourself();
         return GetLastOrderCoinBundleIfHiddenCoins();
      }

      return lastBundle[lastBundle.Count - 1];
   }

   // Sayıya göre özgün olarak bundle edilmiş coinlerin kendi hiearartisteki elementlerinin başlangıçlarına göre kategorize edilmesi
   public List<List<CoinScript>> GetAllCoinBundles() {
      // The outer index equals BundleCount, and every number from 0 to the highest gets a list,
      // including empty ones. Example: coins with counts 0, 0, 2 give [[a,b],[],[c]]. An empty
      // table gives max -1 and an empty result.
      List<List<CoinScript>> elements = new();
      List<CoinScript> coinScripts = GetAllAttachedCoins();
      int bundleCount = coinScripts.Count == 0 ? -1 : coinScripts.Max(x => x.BundleCount);
      for (int i = 0; i <= bundleCount; i++) {
         elements.Add(coinScripts.FindAll(x => x.BundleCount == i));
      }
      return elements;
   }

   public List<CoinScript> GetAllHiddenCoins() {
      return GetAllAttachedCoins().FindAll((x => x.GetIsClickable() == false));
   }

   public List<CoinScript> GetCoinBundleByGuid(string guid) {
      // Skips the empty lists that GetAllCoinBundles leaves for missing numbers; returns null when
      // no bundle's first coin has this guid.
      return GetAllCoinBundles().Find(x => x.Count != 0 && x[0].Guid == guid);
   }

   #endregion

   #region IPointsInSlot ~~ func(RaiseLastBundleCoinsPositions, ResetLastBundleCoinsPositions)
   /// <summary>
   /// Lifts every coin of the last mergeable bundle 0.5 up over 0.2 s with its shadow set to match.
   /// </summary>
   public void RaiseLastBundleCoinsPositions() {
      var lastOrderBundle = GetLastOrderCoinBundle();
      foreach (var coin in lastOrderBundle) {
         coin.SetShadowObject(0.5f);
         coin.MovePosition(new Vector3(0f, 0.5f, 0f), 0.2f, Ease.OutSine);
      }
   }

   /// <summary>
   /// Lowers coins in all bundles, not just the last, and delays each shadow 0.1 beyond the
   /// caller's wait.
   /// </summary>
   public void ResetLastBundleCoinsPositions(float waitForDelay) {
      var allBundles = GetAllCoinBundles();
      foreach (var coinList in allBundles) {
         foreach (var coin in coinList) {
            coin.MovePosition(new Vector3(0f, 0f, 0f), 0.3f, 0.3f + waitForDelay);
            coin.SetShadowObject(0.5f, waitForDelay + 0.1f);
         }
      }
   }
   #endregion

   #region ICoinTransfer & MergeCoinTable(Warning) func(CheckHiddenCoins, GetAllAttachedCoins, GetAllCoinBundleInfos, IsEmptyAllSlots, IsFullAllSlots)
   //Dikkat! Bu sadece haritanın içerisindeki Coinleri ara.
   public IEnumerator CheckHiddenCoins() {
      // Max throws on an empty list, so at least one attached coin is required by the time the
      // wait ends.
      yield return new WaitForSeconds(0.5f); // Hiddenlanacak coinlerin yerleşim süresi kadar bekleme

      var allAttachedCoins = GetAllAttachedCoins();
      int maxBundle = allAttachedCoins.Max(x => x.BundleCount);
      var mergeableBundle = GetAllCoinBundles().FindAll(x => x.Count > 1);
      var mergeableBundleMaxPart = mergeableBundle.Count != 0 ? mergeableBundle[mergeableBundle.Count - 1] : new List<CoinScript>();

      // With two or more mergeable bundles, every hidden coin takes the first price of the
      // second-to-last mergeable bundle.
      if (mergeableBundle.Count >= 2) {
         var lastPreviousBundle = mergeableBundle[mergeableBundle.Count - 2];
         allAttachedCoins.ForEach(x => {
            if (x.DataType == CoinDataType.Hidden) {
               x.SetHidden(lastPreviousBundle[0].Price, false);
            }
         });
      }
      else {
         // In this branch fewer than two bundles are mergeable, so the arguments are always 0 and
         // false; hidden coins in the highest bundle are left alone.
         allAttachedCoins.FindAll(x =>
            x.DataType == CoinDataType.Hidden && x.BundleCount != maxBundle).ForEach(x => {
            x.SetHidden(mergeableBundle.Count >= 2 ? 2 : 0, mergeableBundle.Count >= 2);
         });
      }

      // The last mergeable bundle, if any, is activated and shown.
      mergeableBundleMaxPart.ForEach(x => x.SetActive(true));
      mergeableBundleMaxPart.ForEach(x => x.ShowVisibleCoin());
   }

   /// <summary>
   /// Points marked used but with no attached object are skipped, so this count can be lower than
   /// the used-point count.
   /// </summary>
   public List<CoinScript> GetAllAttachedCoins() {
      List<CoinScript> coinScripts = new List<CoinScript>();
      foreach (var slot in slots) {
         if (!slot.IsPointUsed || slot.AttachedObject == null)
            continue;

         var attachedCoin = slot.AttachedObject.GetComponent<CoinScript>();
         coinScripts.Add(attachedCoin);
      }
      return coinScripts;
   }

   public List<PlacedCoinsOnSlot> GetAllCoinBundleInfos() {
      // Same filter as GetAllAttachedCoins, but each coin is paired with the point holding it.
      List<PlacedCoinsOnSlot> coinScripts = new List<PlacedCoinsOnSlot>();
      foreach (var slot in slots) {
         if (!slot.IsPointUsed || slot.AttachedObject == null)
            continue;

         var attachedCoin = slot.AttachedObject.GetComponent<CoinScript>();
         var info = new PlacedCoinsOnSlot(attachedCoin, slot);
         coinScripts.Add(info);
      }
      return coinScripts;
   }

   public bool IsEmptyAllSlots() {
      return GetEmptySlotPlacePointCount() == slots.Count;
   }

   public bool IsFullAllSlots() {
      return GetEmptySlotPlacePointCount() == 0;
   }

   /// <summary>
   /// The result holds every empty point in slot order, or reversed; callers that want one take
   /// element 0.
   /// </summary>
   public List<SlotPlacePoint> GetEmptySlotPlacePoints(int count, bool isReverse = false) {
      SlotPlacePoint[] emptySlots = slots.FindAll(x => x.IsPointUsed == false).ToArray();
      List<SlotPlacePoint> emptySlotList = new List<SlotPlacePoint>();
      if (isReverse) {
         Array.Reverse(emptySlots);
      }
      emptySlotList.AddRange(emptySlots);
      return emptySlotList;
   }

   public int GetEmptySlotPlacePointCount() {
      return GetEmptySlotPlacePoints().Count;
   }

   public int GetSlotPlacePointsCount() {
      return GetSlotPlacePoints().Count;
   }

   #endregion
   #region ICoinTransfer & ISlideCoinInSlot & Other func(GetEmptySlotPlacePoints, GetSlotPlacePoints, GetLastFullSlotPlacePoint, GetAvailableSlotPlacePoint);
   public List<SlotPlacePoint> GetEmptySlotPlacePoints() {
      return slots.FindAll(x => x.IsPointUsed == false);
   }

   public List<SlotPlacePoint> GetSlotPlacePoints() {
      return slots;
   }

   public SlotPlacePoint GetLastFullSlotPlacePoint() {
      return slots.FindLast((x => x.IsPointUsed == true));
   }

   /// <summary>
   /// Gives the first empty point, or the last one when reverse is set, and needs at least one
   /// empty point.
   /// </summary>
   public SlotPlacePoint GetAvailableSlotPlacePoint(bool reverse = false) {
      return GetEmptySlotPlacePoints(1, reverse)[0];
   }
   #endregion
   #region ICoinOffer ~~ func(GetOpenedSlotInfo)
   public SlotCoinInfo GetOpenedSlotInfo() {
      return parentSlotSystem.CoinOpenedSlot.GetOpenedSlotInfo();
   }
   #endregion
   // Ana haritadaki bütün coinleri destroy et.
   public void DestroyAllAttachedCoins() {
      // Destroys the coins on this slot's points only.
      List<CoinScript> attachedCoinList = GetAllAttachedCoins();
      foreach (var coin in attachedCoinList) {
         coin.DestroyYourself();
      }
   }

   private void ShowVirtualCoinOfferIfPossible(CoinInfo hasCoinOpened) {
      // When the remote switch for round-start ad offers is on, no virtual offer is created here.
      if(UtilsMethod.IsRewardedAdsForCoinOfferRemoteSwitch(RewardedAdCoinConditionTypes.EveryRoundStart))
         return;

      // Creates a virtual money offer only if the opened-slot info lists an EveryMergeStart
      // condition.
      CoinInfo.OfferCondition usingCurrentOfferCondition = hasCoinOpened.OfferReward.offerConditions
         .Find(x => x.MergeConditionType == MergeConditionType.EveryMergeStart);
      if (usingCurrentOfferCondition != null) {
         parentSlotSystem.ExtraCoinOfferController.VirtualCreate(moneyVirtualSpawnPoint, moneyIndicatorSpawnPoint);
      }
   }

   /// <summary>
   /// Only the Normal and Frozen types delete anything; the removal event is raised afterwards in
   /// every case, even with no types given.
   /// </summary>
   public void DeleteVirtualCoinOfferReward(params OfferCoinType[] deleteableCoinOfferTypes) {
      foreach (var currentOfferType in deleteableCoinOfferTypes) {
         switch (currentOfferType) {
            case OfferCoinType.Normal:
               parentSlotSystem.ExtraCoinOfferController.DeleteVirtualRewardNormal();
               break;
            case OfferCoinType.Frozen:
               parentSlotSystem.ExtraCoinOfferController.DeleteVirtualRewardFrozen();
               break;
         }
      }
      RaiseExtraCoinOfferRemovedEvent();
   }

   public void GiveClaimedCoinRewardNormal() {
      // The reward coroutine starts after a 0.5 wait tween.
      UseCaseMethod.CreateDelayedMethod(() => {
         StartCoroutine(GivingClaimedCoinRewardNormal());
      }, WaitForTween: UtilsMethod.CreateWaitForTweenBaseOnTimeScale(0.5f));
   }

   /// <summary>
   /// Spawns reward coins of the opened index at the level's multiplier, capped by free points.
   /// Example: multiplier 2.6 rounds to 3, but with 2 empty points only 2 spawn. The multiplier is
   /// then reset to 0, and after 1 second the points are shown again and the offer is removed.
   /// </summary>
   IEnumerator GivingClaimedCoinRewardNormal() {
      var openedSlotInfo = parentSlotSystem.CoinOpenedSlot.GetOpenedSlotInfo();
      slots[0].SetVisiblePoint(false);
      openedSlotInfo.RewardMultiplier = GlobalVariables.CurrentLevelData.GetMultiMergeRewardMultiplier();
      SpawnCoinsAfterMerge(openedSlotInfo.Index, Mathf.Min(Mathf.RoundToInt(openedSlotInfo.RewardMultiplier), GetEmptySlotPlacePointCount()));
      GameEventManager.Instance.Raise(openedSlotInfo.Index, EventTypes.EXTRA_COIN_ADDED);
      openedSlotInfo.RewardMultiplier = 0;
      yield return new WaitForSeconds(1);
      slots.ForEach(x => x.SetVisiblePoint(true));
      RaiseExtraCoinOfferRemovedEvent();
   }

   public void GiveClaimedCoinRewardFrozen() {
      UseCaseMethod.CreateDelayedMethod(() => {
         StartCoroutine(GivingClaimedCoinRewardFrozen());
      }, WaitForTween: UtilsMethod.CreateWaitForTweenBaseOnTimeScale(0.5f));
   }

   IEnumerator GivingClaimedCoinRewardFrozen() {
      // Grants a freeze of 8, then clears the offer a second later.
      parentSlotSystem.RaiseFreezeTimeEvent(8);
      yield return new WaitForSeconds(1);
      RaiseExtraCoinOfferRemovedEvent();
   }

   private void GiveCoinOfferBonusMoney(SlotCoinInfo openedSlotInfo) {
      // Pays the coin's money value times the bonus value, shows it, then resets the bonus to 0.
      UtilsMethod.GiveMoney(UtilsMethod.ExtendedSeq.CalculateMoneyForCoin(openedSlotInfo.Index) * openedSlotInfo.CoinBonusValue);
      parentSlotSystem.RaiseShowMoneyForMergeBonusEvent(openedSlotInfo.CoinBonusValue);
      openedSlotInfo.CoinBonusValue = 0;
   }

   #region ICoinOffer - Mergeable Type Extra Coin - Offers
   #region ICoinOffer - OfferType: TargetReach
   public void CoinOfferActivationAfterTargetReach(int coinIndex, int coinCount) {
      // Runs only while the target-reach panel is active and the target was reached when the check
      // started.
      if (parentSlotSystem.PanelController.IsTargetReachActive() == false || SceneSingleton.isTargetReached == false)
         return;
      UtilsMethod.GiveMoney(UtilsMethod.ExtendedSeq.CalculateMoneyForCoin(coinIndex) * parentSlotSystem.PanelController.GetActiveTarget().SavedBonusMoney);

      parentSlotSystem.HideFloatingTargetReachUI();
      parentSlotSystem.PanelController.OnTargetReaching(parentSlotSystem, parentSlotSystem.PanelController.GetActiveTarget());
      parentSlotSystem.PanelController.ChangeTargetReachPanelActive(false);
      // The smallest value in the ball table is passed as both the offer's coin index and its
      // count.
      int smallestPointInBallTable = parentSlotSystem.coinSpawner.GetSmallestPointInBallTable();
      CoinOfferStandard(smallestPointInBallTable, smallestPointInBallTable);
   }
   #endregion

   #region ICoinOffer - OfferType: XSameCoin

   public void CoinOfferActivationAfterXSameCoin(int coinIndex, int coinCount) {
      // Read while the merged bundle still exists; MergeSequence calls this before destroying it.
      int calculatedPrice = CoinManagerOpened.Instance.GetCalculatedPrice(GetLastOrderCoinBundle());
      var usingCurrentOffer =
         coinInfo.OfferReward.offerConditions.Find(x => x.mergeType == MergeConditionType.XSameCoin);
      // Uses the serialized coinInfo's XSameCoin condition and rolls its chance out of 100.
      if (usingCurrentOffer != null 
          && Manager.Instance.baseGame.GetCalculateChance(usingCurrentOffer.GiveBonusChance, 100)) {
         switch (usingCurrentOffer.offer.offerType) {
            case OfferCoinType.Normal:
               // Example: a merge count of 2 offers 2 * 2 - 1 = 3 coins, and one coin is spawned
               // at once if a point is free.
               CoinOfferStandard(coinIndex, coinCount * 2 - 1);
               if(IsFullAllSlots() == false)
                  SpawnCoinsAfterMerge(coinIndex, (1));
               break;
            case OfferCoinType.Money:
               UtilsMethod.GiveMoney(calculatedPrice * usingCurrentOffer.offer.bonusMoney);
               parentSlotSystem.RaiseShowMoneyForMergeBonusEvent(usingCurrentOffer.offer.bonusMoney);
               break;
            case OfferCoinType.Frozen:
               CoinOfferFreezeType(coinIndex, coinCount);
               break;
            case OfferCoinType.Vibrate:
               VibrationController.Instance.SelectionHaptic();
               break;
         }
      }
   }
   #endregion

   #region ICoinOffer - OfferPart: GinveCoin Offers Type Fill-Logic
   public void CoinOfferStandard(int coinIndex, int coinCount) {
      // A new offer is opened only when none is active and the player holds no extra coins, and
      // then only if the chance roll succeeds.
      if (parentSlotSystem.ExtraCoinOfferController.GetIsCoinOfferActivation() == false 
          && GlobalVariables.GameData.Player.ExtraCoinCount <= 0) {
         if (Manager.Instance.baseGame.GetCalculateChance(parentSlotSystem.offerSlotCoinConditionGiveChanceOperator, 100)) {
            parentSlotSystem.ExtraCoinOfferController.DoInitializedHandTutImg(true);
            if(UtilsMethod.IsRewardedAdsForCoinOfferRemoteSwitch(RewardedAdCoinConditionTypes.EveryRoundStart) == false)
               parentSlotSystem.ExtraCoinOfferController.VirtualCreate(moneyVirtualSpawnPoint, moneyIndicatorSpawnPoint);
            parentSlotSystem.ExtraCoinOfferController.SetIsCoinOfferActivation(true);
            // A fresh offer takes this merge's count and the opened slot's bonus plus one.
            parentSlotSystem.ExtraCoinOfferController.SetOfferCount(
               new SlotCoinInfo {
                  Index = coinIndex, RewardMultiplier = coinCount,
                  CoinBonusValue = parentSlotSystem.CoinOpenedSlot.GetOpenedSlotInfo().CoinBonusValue + 1,
                  LevelUpParticleObject = parentSlotSystem.CoinOpenedSlot.GetOpenedSlotInfo().LevelUpParticleObject
               });
            // Attaches transparent rewarded-ad coins to the parent and shows the free-ad icon at
            // this slot.
            parentSlotSystem.SetAttachedCoinOffer(new CoinOfferWithRewardedAd(OfferCoinType.Normal,
               SpawnManager.Instance.COR_SpawnTransparentCoinsForRewardedAdsNormal(parentSlotSystem, CoinSpawnReason.ByOfferedRewardCoin, coinIndex, 1)));
            SpawnManager.Instance.FreeAdIconController.belongingSlotItemBase = this;
            SpawnManager.Instance.FreeAdIconController.ShowFreeAdsIcon(transform);
            RaiseExtraCoinOfferedEvent(coinIndex, coinCount, "ExtraCoinOffer");
         }
      }
      else {
         // Otherwise, including when the player already holds extra coins, the current offer
         // grows: its multiplier adds coinCount and its bonus adds one.
         parentSlotSystem.ExtraCoinOfferController.DoInitializedHandTutImg(false);
         parentSlotSystem.ExtraCoinOfferController.SetOfferCount(
            new SlotCoinInfo {
               Index = coinIndex,
               RewardMultiplier = parentSlotSystem.ExtraCoinOfferController.GetCoinOpenedSlotInfo().RewardMultiplier + coinCount,
               CoinBonusValue = parentSlotSystem.ExtraCoinOfferController.GetCoinOpenedSlotInfo().CoinBonusValue + 1,
               LevelUpParticleObject = parentSlotSystem.CoinOpenedSlot.GetOpenedSlotInfo().LevelUpParticleObject
            });
      }
   }

   private void CoinOfferFreezeType(int coinIndex, int coinCount) {
      // The freeze variant also requires that the spawner has no freeze in the merge; on success
      // it puts the frozen mesh at this slot.
      if (parentSlotSystem.ExtraCoinOfferController.GetIsCoinOfferActivation() == false 
          && GlobalVariables.GameData.Player.ExtraCoinCount <= 0  
          && parentSlotSystem.coinSpawner.GetHasFreezeInMerge() == false) {
         parentSlotSystem.ExtraCoinOfferController.DoInitializedHandTutImg(true);
         if(UtilsMethod.IsRewardedAdsForCoinOfferRemoteSwitch(RewardedAdCoinConditionTypes.EveryRoundStart) == false)
            parentSlotSystem.ExtraCoinOfferController.VirtualCreate(moneyVirtualSpawnPoint, moneyIndicatorSpawnPoint);
         parentSlotSystem.ExtraCoinOfferController.SetIsCoinOfferActivation(true);
         parentSlotSystem.ExtraCoinOfferController.SetOfferCount(
            new SlotCoinInfo {
               Index = coinIndex, RewardMultiplier = coinCount,
               CoinBonusValue = parentSlotSystem.CoinOpenedSlot.GetOpenedSlotInfo().CoinBonusValue + 1,
               LevelUpParticleObject = parentSlotSystem.CoinOpenedSlot.GetOpenedSlotInfo().LevelUpParticleObject
            });
         parentSlotSystem.SetAttachedCoinOffer(new CoinOfferWithRewardedAd(OfferCoinType.Frozen,
            SpawnManager.Instance.COR_SpawnTransparentCoinsForRewardedAdsForFrozen(parentSlotSystem, CoinSpawnReason.ByOfferedRewardCoin, coinIndex, 1)));
         SpawnManager.Instance.FrozenCoinOfferMesh.transform.position = transform.position;
         SpawnManager.Instance.FrozenCoinOfferMesh.gameObject.SetActive(true);
         SpawnManager.Instance.FreeAdIconController.belongingSlotItemBase = this;
         SpawnManager.Instance.FreeAdIconController.ShowFreeAdsIcon(transform);
         RaiseExtraCoinOfferedEvent(coinIndex, coinCount, "ExtraCoinOffer");
      }
      else {
         // Like the standard offer, an existing offer accumulates instead of opening a new one.
         parentSlotSystem.ExtraCoinOfferController.DoInitializedHandTutImg(false);
         parentSlotSystem.ExtraCoinOfferController.SetOfferCount(
            new SlotCoinInfo {
               Index = coinIndex,
               RewardMultiplier = parentSlotSystem.ExtraCoinOfferController.GetCoinOpenedSlotInfo().RewardMultiplier + coinCount,
               CoinBonusValue = parentSlotSystem.ExtraCoinOfferController.GetCoinOpenedSlotInfo().CoinBonusValue + 1,
               LevelUpParticleObject = parentSlotSystem.CoinOpenedSlot.GetOpenedSlotInfo().LevelUpParticleObject
            });
      }
   }
   #endregion
   private void RaiseIsMergeableEvent() {
      // Reports whether this slot is now mergeable, tagged with its type and index.
      GameEventManager.Instance.Raise(new HasMergeableSlotParemeters { IsMergeable = IsMergeableSlot(), SlotType = SlotType.SlotOpened, SlotIndex = SlotIndex }, EventTypes.HAS_MERGEABLE_SLOT);
   }

   // A kind above every coin on the table and every kind opened before is new.
   private void RaiseNewCoinOpenedEvent(int openedCoinIndex) {
      // Example: last opened 5, merged 6, no coin at 6 or above anywhere in the game, so 6 is
      // stored and the event fires; merging to 5 or lower returns.
      if (openedCoinIndex <= GlobalVariables.CurrentLevelData.GetLastOpenedCoinNumber() || GetComponentInParent<SlotController>().GetAllCoinsInTheGame().Exists(x => x.Index >= openedCoinIndex))
         return;
      GlobalVariables.CurrentLevelData.SetLastOpenedCoinNumber(openedCoinIndex);
      GameEventManager.Instance.Raise(new NewCoinOpenedEventParameters { OpenedCoinIndex = openedCoinIndex }, EventTypes.NEW_COIN_OPENED);
   }

   /// <summary>
   /// Both branches pay three times the next coin's money value and play the same haptic; combo
   /// adds the combo index text and combo flag 1.
   /// </summary>
   private void RaiseMergeEvent(int IsCombo, int coinIndex) {
      GameEventManager.Instance.Raise(new MergeEventParameters { CoinIndex = coinIndex, IsCombo = IsCombo }, EventTypes.MERGE);
      this.parentSlotSystem.RaiseAlertMoneyTybeLabelEvent(IsCombo == 1 ? UtilsMethod.MoneyEfectType.Combo : UtilsMethod.MoneyEfectType.Mergeable);
      if (IsCombo == 1) {
         this.parentSlotSystem.RaiseComboMergeEvent(1);
         VibrationController.Instance.SelectionHaptic();
         UtilsMethod.GiveMoney(UtilsMethod.ExtendedSeq.CalculateMoneyForCoin(coinIndex + 1) * 3);
         this.parentSlotSystem.RaiseShowMoneyForMergeBonusEvent(3,
            parentSlotSystem.dataProcess.comboIndexText());
      }
      else {
         this.parentSlotSystem.RaiseComboMergeEvent(0);
         VibrationController.Instance.SelectionHaptic();
         UtilsMethod.GiveMoney(UtilsMethod.ExtendedSeq.CalculateMoneyForCoin(coinIndex + 1) * 3);
         this.parentSlotSystem.RaiseShowMoneyForMergeBonusEvent(3);
      }
   }

   #region ExtraCoinOffer Events
   private void RaiseExtraCoinOfferedEvent(int coinIndex, int coinCount, string placementName) {
      parentSlotSystem.RaiseExtraCoinOfferedEvent(coinIndex, coinCount, placementName);
   }
   private void RaiseExtraCoinOfferRemovedEvent() {
      // Clears activation, destroys the offered coins, hides the frozen mesh for frozen offers,
      // and detaches the offer before notifying the parent.
      parentSlotSystem.ExtraCoinOfferController.SetIsCoinOfferActivation(false);
      parentSlotSystem.GetCoinOfferWithRewardedAd()?.GetCoinList().ForEach(x => Destroy(x.gameObject));
      if (parentSlotSystem.OfferedCoinType == OfferCoinType.Frozen)
         SpawnManager.Instance.FrozenCoinOfferMesh.gameObject.SetActive(false);
      parentSlotSystem.SetAttachedCoinOffer(null);
      parentSlotSystem.RaiseExtraCoinOfferRemovedEvent();
   }
   #endregion
   #endregion

   #region ISlotProperties ~~ func(GetIsClickable, SetIsClickable, ClickOnActivateSlot)
   public override bool GetIsClickable() {
      return IsClickable;
   }

   public override void SetIsClickable(bool value) {
      IsClickable = value;
   }
   /// <summary>
   /// Base handling runs first, then the transfer controller takes this slot as the selection.
   /// </summary>
   public override void ClickOnSlot() {
      base.ClickOnSlot();
      TransferController.Instance.SelectSlot(this);
      Extensions.Log("Opened ClickOnSlot");
   }
   #endregion

   public override void OnSlotSave() {
      // Base save runs before the listeners on OnSlotSave.
      base.OnSlotSave();
      OnSlotSaveAction?.Invoke();
   }

   // The slot's coins are saved after each deal, transfer and merge (a merge ends with HAS_MERGEABLE_SLOT).
   private void OnSlotSave(object parameters) {
      OnSlotSave();
   }
   #region Extra Funcs
   /// <summary>
   /// Only single-coin bundles get a scale punch; empty bundles are skipped and mergeable ones stay
   /// still.
   /// </summary>
   public void SlideAllCoinsToBack() {
      GetAllCoinBundles().ForEach(coinBundle => {
            if (coinBundle.Count > 0) {
               var mergeableCondition = coinBundle.Count > 1;
               if (mergeableCondition == false) {
                  coinBundle[0].transform.DOPunchScale(Vector3.one, 0.2f, 0, 5);
               }
            }
         });
   }
   #endregion
}
