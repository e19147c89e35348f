/*
 * Moves coins between slots on player taps. SelectSlot lifts the top run of a tapped slot and, on
 * the next tap, lowers it and calls CheckAndStartTransfer. That method checks that the source has
 * coins and that CanTransfer allows the move, then StartTransfer updates both coin bundles and
 * launches the animation coroutine. CoinsTransfering waits, cleans up the source slot (offered
 * item, hidden-coin levels, validity), staggers each coin's placement and finally raises
 * TRANSFER_COMPLETE. Refusals raise TRANSFER_FAIL, and the selected slot is the only state kept
 * between calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using LionStudios.Suite.Analytics;
using System;

public class TransferController : MonoBehaviour
{
    public static TransferController Instance => instance;
    private static TransferController instance;

    [SerializeField] private Ease CoinTransitionEaseType;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
    }

    /// <summary>
    /// Slot whose top run is currently lifted; null means the next tap picks up rather than drops.
    /// </summary>
    private SlotBase selectedSlot;

    // A tap on a slot with coins picks up its top run; the next tap moves it there (or puts it down).
    public void SelectSlot(SlotBase slot)
    {
        if (selectedSlot == null)
        {
            // A hidden coin on top keeps the slot's coins from being picked up.
            if (slot._coinBundle != null && slot._coinBundle.StackedCoins.Count > 0 && slot._coinBundle.GetTopRun().Count == 0)
                RaiseTransferFailedEvent(slot, null);
            if (slot._coinBundle == null || slot._coinBundle.GetTopRun().Count == 0)
                return;
            selectedSlot = slot;
            // Lifts the run 0.5 units over 0.2 seconds to show the selection; the second tap moves
            // it back to zero offset.
            slot._coinBundle.GetTopRun().ForEach(x => x.MovePosition(new Vector3(0f, 0.5f, 0f), 0.2f, Ease.OutSine));
            GameEventManager.Instance.Raise(new PickUpCoinsEventParameters { slotIndex = slot.SlotIndex }, EventTypes.PICK_UP_COINS);
            return;
        }
        SlotBase from = selectedSlot;
        // The selection is cleared before the transfer is tried, so a refused move also ends the
        // selection, and tapping the same slot again only puts the coins down.
        selectedSlot = null;
        from._coinBundle.GetTopRun().ForEach(x => x.MovePosition(Vector3.zero, 0.2f, 0f));
        if (from != slot)
            CheckAndStartTransfer(from, slot);
    }

    public bool CheckAndStartTransfer(SlotBase from, SlotBase to)
    {
        // A missing source, bundle or coin list, or an empty stack, is reported as a failure with
        // the given slot indices rather than thrown.
        if (from == null || from._coinBundle == null || from._coinBundle.StackedCoins == null || from._coinBundle.StackedCoins.Count <= 0)
        {
            RaiseTransferFailedEvent(from, to);
            return false;
        }

        if (!CanTransfer(from,to))
        {
            RaiseTransferFailedEvent(from, to);
            return false;
        }

        StartTransfer(from, to);

        // The selection haptic plays only for started transfers.
        VibrationController.Instance.SelectionHaptic();

        return true;
    }

    private void StartTransfer(SlotBase from, SlotBase to)
    {
        List<CoinScript> selectedFromCoinBundle;
        List<SlotPlacePoint> selectedSlotplacePoints;

        // The stack helper decides which coins move and which destination points they take,
        // returning both lists through out parameters; CoinsTransfering pairs them by index.
        BaseLevelCoinStackFunctionality.Instance.SetSelectedCoinBundleAndPoints(from._coinBundle, to, out selectedFromCoinBundle, out selectedSlotplacePoints);

        // Bundles are updated at once, before any animation, so later checks see the coins in the
        // destination while they are still moving.
        from._coinBundle.RemoveCoins(selectedFromCoinBundle);
        to._coinBundle.AddCoins(selectedFromCoinBundle, CoinMovementType.Transfer, CoinTransitionDuration.TransferStartDuration);

        Transfer(selectedFromCoinBundle, selectedSlotplacePoints, from, to);
    }

    private void Transfer(List<CoinScript> selectedFromCoinBundle, List<SlotPlacePoint> selectedSlotplacePoints, SlotBase from, SlotBase to)
    {
        // GetFlipType returns NoFlip for every pair of slots.
        FlipType flipType = GetFlipType(from,to);
        BaseLevelCoinStackFunctionality.Instance.ControlAlphaValuesOfDownBundlers(from._coinBundle, to);
        StartCoroutine(CoinsTransfering(CoinMovementType.Transfer, selectedFromCoinBundle, selectedSlotplacePoints, CoinTransitionDuration.TransferDurationValue, flipType, from, to));
    }

    private FlipType GetFlipType(SlotBase from, SlotBase to)
    {
        return FlipType.NoFlip;
    }

    private FlipType GetFlipType(SlotBase to)
    {
        return FlipType.NoFlip;
    }

    private IEnumerator CoinsTransfering(CoinMovementType coinMovementType, List<CoinScript> selectedFromCoinBundle, List<SlotPlacePoint> selectedSlotplacePoints, float additionalDurationValue, FlipType flipType, SlotBase from, SlotBase to)
    {
        // Source clean-up waits TransferStartDuration, the same duration passed to AddCoins.
        yield return new WaitForSeconds(CoinTransitionDuration.TransferStartDuration);

        DeleteOfferedCoinOnGivenSlot(from);
        CheckHiddenCoins(selectedFromCoinBundle, selectedSlotplacePoints, from);
        SlotValidityCheckController.Instance.CheckAndProcessSlotValidityStateOnDeleteCoins(from, to, selectedFromCoinBundle);

        for (int i = 0; i < selectedFromCoinBundle.Count; i++)
        {
            // Coin i starts after i times TransferDelayTimeValue, so with a 0.1 delay three coins
            // start at 0, 0.1 and 0.2 seconds.
            StartCoroutine(PlaceCoinToTarget(selectedFromCoinBundle[i], selectedSlotplacePoints[i], additionalDurationValue, flipType, i * CoinTransitionDuration.TransferDelayTimeValue));
        }

        // The complete event follows a fixed wait, not the end of the per-coin coroutines.
        yield return new WaitForSeconds(CoinTransitionDuration.TransferCompleteDuration);

        RaiseTransferCompleteEvent(from, to, selectedFromCoinBundle);
    }

    private void DeleteOfferedCoinOnGivenSlot(SlotBase givenSlot)
    {
        // Offered items are removed only when the source is a SlotOpened and some offered item
        // exists.
        if (givenSlot is SlotOpened)
        {
            if (ItemController.Instance.CheckAnyOfferedItemIsExist())
            {
                ItemController.Instance.DeleteTopItemOnGivenSlot(givenSlot);
            }
        }
        
    }

    private void CheckHiddenCoins(List<CoinScript> selectedFromCoinBundle, List<SlotPlacePoint> selectedSlotplacePoints, SlotBase from)
    {
        // The difference between the stack helper's model count and the moved count decides how
        // hidden-coin levels are rebuilt; a difference of zero needs none.
        float hiddenCoinCountModel = BaseLevelCoinStackFunctionality.Instance.CalculateHiddenCoinCountModel(from._coinBundle, selectedFromCoinBundle) - selectedFromCoinBundle.Count;

        if (hiddenCoinCountModel != 0)
        {
            if (hiddenCoinCountModel < 0)
            {
                bool createNewHiddenLevels = hiddenCoinCountModel < 0;

                // With no hidden level, new levels are created only when the difference cancels
                // TopCoinLevel. For example, a difference of -2 with TopCoinLevel 2 creates them:
                // the difference becomes -3 and the height is -2 × CoinHeightOffset +
                // FirstCoinHeightValue.
                if (from._coinBundle.HiddenCoinLevel == 0)
                {
                    createNewHiddenLevels = hiddenCoinCountModel + from._coinBundle.TopCoinLevel == 0;
                }

                if (createNewHiddenLevels)
                {
                    hiddenCoinCountModel--;
                    float newHiddenCoinLevel = ((hiddenCoinCountModel + 1) * CoinController.Instance.CoinHeightOffset) + CoinController.Instance.FirstCoinHeightValue;
                    BaseLevelCoinStackFunctionality.Instance.CreateNewCoinLevels(selectedFromCoinBundle[0].transform.position, from, 0, hiddenCoinCountModel, newHiddenCoinLevel);
                }
                else
                {
                    BaseLevelCoinStackFunctionality.Instance.CreateNewCoinLevels(selectedFromCoinBundle[0].transform.position, from, hiddenCoinCountModel, hiddenCoinCountModel);
                }
            }
            else
            {
                bool createNewHiddenLevels = hiddenCoinCountModel > 0;

                // When HiddenCoinLevel is below TopCoinLevel, new levels are created only if the
                // difference lifts it past TopCoinLevel; otherwise they always are. For example,
                // difference 2, HiddenCoinLevel 1 and TopCoinLevel 2 gives 3 > 2, so the
                // difference becomes 3 and the height 4 × CoinHeightOffset + FirstCoinHeightValue.
                if (from._coinBundle.HiddenCoinLevel < from._coinBundle.TopCoinLevel)
                {
                    createNewHiddenLevels = hiddenCoinCountModel + from._coinBundle.HiddenCoinLevel > from._coinBundle.TopCoinLevel;
                }

                if (createNewHiddenLevels)
                {
                    hiddenCoinCountModel++;
                    float newHiddenCoinLevel = ((hiddenCoinCountModel + 1) * CoinController.Instance.CoinHeightOffset) + CoinController.Instance.FirstCoinHeightValue;
                    BaseLevelCoinStackFunctionality.Instance.CreateNewCoinLevels(selectedFromCoinBundle[0].transform.position, from, hiddenCoinCountModel, 0, newHiddenCoinLevel);
                }
                else
                {
                    BaseLevelCoinStackFunctionality.Instance.CreateNewCoinLevels(selectedFromCoinBundle[0].transform.position, from, 0, hiddenCoinCountModel);
                }
            }
        }
    }

    private IEnumerator PlaceCoinToTarget(CoinScript selectedCoin, SlotPlacePoint targetPoint, float additionalDurationValue, FlipType flipType, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);

        // The placement coroutine runs on the coin itself, so it is tied to that coin's lifetime
        // rather than this controller's.
        yield return selectedCoin.StartCoroutine(selectedCoin.PlaceCoinToConveyorPlace(targetPoint, additionalDurationValue, flipType, true));
    }

    private bool CanTransfer(SlotBase from, SlotBase to)
    {
        // Onto another opened (or rented) slot with a free point, whose top coin is none or of the moving kind.
        if (from == to || !(to is IPointsInSlot target) || target.GetEmptySlotPlacePointCount() == 0 || from._coinBundle.GetTopRun().Count == 0)
            return false;
        // A destination holding coins accepts the run only if its top coin's Index equals the
        // run's first coin, so 4 goes onto 4 but 5 does not.
        if (target.GetLastFullSlotPlacePoint() != null && target.GetLastFullSlotPlacePoint().AttachedObject.Index != from._coinBundle.GetTopRun()[0].Index)
            return false;
        return true;
    }

    

    public Tween MoveSpawnedCoin(SlotSystem slotSystem, CoinScript selectedCoin)
    {
        return null;
    }

    private void RaiseTransferCompleteEvent(SlotBase from, SlotBase to, List<CoinScript> selectedFromCoinBundle)
    {
        AdditionalDataFromSuccessfulTransfer additionalDataFromSuccessfulTransfer = new AdditionalDataFromSuccessfulTransfer
        {
            MoveAmount = selectedFromCoinBundle.Count
        };
        // coinIndex reports the first moved coin's Index, so the list must not be empty.
        GameEventManager.Instance.Raise(new TransferCompletedParameters { fromSlotIndex = from.SlotIndex, toSlotIndex = to.SlotIndex, coinIndex = selectedFromCoinBundle[0].Index, coinCount = additionalDataFromSuccessfulTransfer.MoveAmount }, EventTypes.TRANSFER_COMPLETE);
    }

    private void RaiseTransferFailedEvent(SlotBase from, SlotBase to)
    {
        // Missing slots are reported as index -1.
        GameEventManager.Instance.Raise(new TransferFailedEventParameters { fromSlotIndex = from == null ? -1 : from.SlotIndex, toSlotIndex = to == null ? -1 : to.SlotIndex }, EventTypes.TRANSFER_FAIL);
        
    }
}
