/*
 * Turns GameEventManager events into analytics events. OnEnable subscribes one handler per pair
 * and OnDisable removes the same pairs; INTERSTITIAL_SHOWED, REWARDED_AD_RECEIVED,
 * SHUFFLE_BUTTON_CLICKED and LEVEL_START each carry two handlers. Most handlers fill a dictionary
 * through EventFunctions.AddFixedEvents and send it through FirebaseManager. Many are gated by
 * FirstTime, a PlayerPrefs flag per event name, so they send once per stored preferences rather
 * than on every occurrence. The target-reached and level-complete handlers also drive the timers
 * in EVentLevelSystem.
 */
using LionStudios.Suite.Analytics;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.Purchasing;

public class EventListener : MonoBehaviour
{
    void OnEnable()
    {
        // Subscribe to the event with the GameEventManager
        GameEventManager.Instance.Subscribe(EventTypes.EMPTY_SLOT_COUNT,CustomLowSlotBroker);
        // Needs GameEventManager.Instance to exist when this component is enabled. Each handler is
        // passed as a method group, so the UnSubscribe calls in OnDisable pass equal delegates.
        GameEventManager.Instance.Subscribe(EventTypes.SHUFFLE_BUTTON_CLICKED, CustomEventShuffle);
        GameEventManager.Instance.Subscribe(EventTypes.INTERSTITIAL_SHOWED, CustomEventInterstitialShowed);
        GameEventManager.Instance.Subscribe(EventTypes.REWARDED_AD_RECEIVED, CustomRewardedAdReceived);
        GameEventManager.Instance.Subscribe(EventTypes.RESTART, CustomEventRestart);
        GameEventManager.Instance.Subscribe(EventTypes.RESTART_BUTTON_CLICKED, CustomEventRestartButtonClicked);
        GameEventManager.Instance.Subscribe(EventTypes.NOMOREMOVESPANELCLOSED, CustomEventNoMoreMovesPanelClosed);
        GameEventManager.Instance.Subscribe(EventTypes.NOMOREMOVESPANELOPENED, CustomEventNoMoreMovesPanelOpened);
        GameEventManager.Instance.Subscribe(EventTypes.SHUFFLE_BUTTON_CLICKED, CustomEventShuffleButtonClicked);
        GameEventManager.Instance.Subscribe(EventTypes.ONQUIT, CustomEventOnApplicationQuit);
        GameEventManager.Instance.Subscribe(EventTypes.SLOTS_ARE_FULL, CustomEventSlotsAreFull);
        GameEventManager.Instance.Subscribe(EventTypes.NEW_COIN_OPENED, CustomSlotOpened);
        GameEventManager.Instance.Subscribe(EventTypes.TARGET_REACHED, CustomTargetReached);
        GameEventManager.Instance.Subscribe(EventTypes.IAP_PANEL_OPENED, CustomIAPPanelOpened);
        GameEventManager.Instance.Subscribe(EventTypes.IAP_PURCHEASE, CustomIAPPurchase);
        GameEventManager.Instance.Subscribe(EventTypes.TUTORIAL_STARTED, CustomTutorialStarted);
        GameEventManager.Instance.Subscribe(EventTypes.TUTORIAL_COMPLETED, CustomTutorialCompleted);
        GameEventManager.Instance.Subscribe(EventTypes.MERGE_BUTTON_CLICKED_EVENT, CustomMergeButtonClicked);
        GameEventManager.Instance.Subscribe(EventTypes.MERGE, CustomMerge);
        GameEventManager.Instance.Subscribe(EventTypes.INTERSTITIAL_SHOWED, CustomInsterstitial);
        GameEventManager.Instance.Subscribe(EventTypes.REWARDED_AD_RECEIVED, CustomRewarded);
        GameEventManager.Instance.Subscribe(EventTypes.LEVEL_START, CustomLevelStart);
        GameEventManager.Instance.Subscribe(EventTypes.LEVEL_COMPLETE, CustomLevelComplete);
        GameEventManager.Instance.Subscribe(EventTypes.LEVEL_START, CustomLevelInitializationComplete);
        GameEventManager.Instance.Subscribe(EventTypes.ADS_MONETIZATION, CustomAdsMonetization);
        GameEventManager.Instance.Subscribe(EventTypes.TABLE_CHANGED, CustomTableChanged);
        GameEventManager.Instance.Subscribe(EventTypes.SHUFFLE_SHOWED_UP, CustomShuffleShowedUp);
        GameEventManager.Instance.Subscribe(EventTypes.RENT_SLOT_AVAILABLE, CustomRentSlotAvailable);
        GameEventManager.Instance.Subscribe(EventTypes.RENT_SLOT_OPENED, CustomRentSlotOpened);
        GameEventManager.Instance.Subscribe(EventTypes.RENT_SLOT_CLOSED, CustomRentSlotClosed);
        GameEventManager.Instance.Subscribe(EventTypes.MONEY_2X_ACTIVATED, Custom2xIncome);
        GameEventManager.Instance.Subscribe(EventTypes.DEAL, CustomEventDeal);


    }

    void OnDisable()
    {
        // Lists the same type and handler pairs as OnEnable; a pair added there needs its twin
        // here.
        GameEventManager.Instance.UnSubscribe(EventTypes.EMPTY_SLOT_COUNT, CustomLowSlotBroker);
        GameEventManager.Instance.UnSubscribe(EventTypes.SHUFFLE_BUTTON_CLICKED, CustomEventShuffle);
        GameEventManager.Instance.UnSubscribe(EventTypes.INTERSTITIAL_SHOWED, CustomEventInterstitialShowed);
        GameEventManager.Instance.UnSubscribe(EventTypes.REWARDED_AD_RECEIVED, CustomRewardedAdReceived);
        GameEventManager.Instance.UnSubscribe(EventTypes.RESTART, CustomEventRestart);
        GameEventManager.Instance.UnSubscribe(EventTypes.RESTART_BUTTON_CLICKED, CustomEventRestartButtonClicked);
        GameEventManager.Instance.UnSubscribe(EventTypes.NOMOREMOVESPANELOPENED, CustomEventNoMoreMovesPanelOpened);
        GameEventManager.Instance.UnSubscribe(EventTypes.NOMOREMOVESPANELCLOSED, CustomEventNoMoreMovesPanelClosed);
        GameEventManager.Instance.UnSubscribe(EventTypes.SHUFFLE_BUTTON_CLICKED, CustomEventShuffleButtonClicked);
        GameEventManager.Instance.UnSubscribe(EventTypes.ONQUIT, CustomEventOnApplicationQuit);
        GameEventManager.Instance.UnSubscribe(EventTypes.SLOTS_ARE_FULL, CustomEventSlotsAreFull);
        GameEventManager.Instance.UnSubscribe(EventTypes.NEW_COIN_OPENED, CustomSlotOpened);
        GameEventManager.Instance.UnSubscribe(EventTypes.TARGET_REACHED, CustomTargetReached);
        GameEventManager.Instance.UnSubscribe(EventTypes.IAP_PANEL_OPENED, CustomIAPPanelOpened);
        GameEventManager.Instance.UnSubscribe(EventTypes.IAP_PURCHEASE, CustomIAPPurchase);
        GameEventManager.Instance.UnSubscribe(EventTypes.TUTORIAL_STARTED, CustomTutorialStarted);
        GameEventManager.Instance.UnSubscribe(EventTypes.TUTORIAL_COMPLETED, CustomTutorialCompleted);
        GameEventManager.Instance.UnSubscribe(EventTypes.MERGE_BUTTON_CLICKED_EVENT, CustomMergeButtonClicked);
        GameEventManager.Instance.UnSubscribe(EventTypes.MERGE, CustomMerge);
        GameEventManager.Instance.UnSubscribe(EventTypes.INTERSTITIAL_SHOWED, CustomInsterstitial);
        GameEventManager.Instance.UnSubscribe(EventTypes.REWARDED_AD_RECEIVED, CustomRewarded);
        GameEventManager.Instance.UnSubscribe(EventTypes.LEVEL_START, CustomLevelStart);
        GameEventManager.Instance.UnSubscribe(EventTypes.LEVEL_COMPLETE, CustomLevelComplete);
        GameEventManager.Instance.UnSubscribe(EventTypes.LEVEL_START, CustomLevelInitializationComplete);
        GameEventManager.Instance.UnSubscribe(EventTypes.ADS_MONETIZATION, CustomAdsMonetization);
        GameEventManager.Instance.UnSubscribe(EventTypes.TABLE_CHANGED, CustomTableChanged);
        GameEventManager.Instance.UnSubscribe(EventTypes.SHUFFLE_SHOWED_UP, CustomShuffleShowedUp);
        GameEventManager.Instance.UnSubscribe(EventTypes.RENT_SLOT_AVAILABLE, CustomRentSlotAvailable);
        GameEventManager.Instance.UnSubscribe(EventTypes.RENT_SLOT_OPENED, CustomRentSlotOpened);
        GameEventManager.Instance.UnSubscribe(EventTypes.RENT_SLOT_CLOSED, CustomRentSlotClosed);
        GameEventManager.Instance.UnSubscribe(EventTypes.MONEY_2X_ACTIVATED, Custom2xIncome);
        GameEventManager.Instance.UnSubscribe(EventTypes.DEAL, CustomEventDeal);

    }

    public void CustomEventDeal(object paramaters)
    {
        // Counts every deal with no first-time gate and saves the whole game data each time
        // through a new DataManagerFacade.
        GlobalVariables.GameData.Player.DealCount++;
        new EvraZo.SaveLoadManager.DataManagerFacade().Save(GlobalVariables.GameData);
    }
    private void CustomLowSlotBroker(object paramaters)
    {
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        // Sent on every low-slot event, and the count also ends the event name, so 2 empty places
        // give low_slot_warning_2. The parameter must be EmptySlotCountEventParameters; any other
        // type makes the as-cast null and the property read throw NullReferenceException.
        additionalData.Add("empty_slot_count", (paramaters as EmptySlotCountEventParameters).EmptyOpenedSlotPlacePointCount);
        additionalData = EventFunctions.Instance.AddFixedEvents(additionalData);

        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnLowSlotWarningNotification,
            parameters: additionalData,
            withEventName: "low_slot_warning_" + (paramaters as EmptySlotCountEventParameters).EmptyOpenedSlotPlacePointCount,
            additionalData: null);
    }
    public void CustomEventShuffle(object paramaters)
    {
        // Shares SHUFFLE_BUTTON_CLICKED with CustomEventShuffleButtonClicked, but the two use
        // different first-time keys, so each sends once.
        if (!FirstTime("shuffle_button_clicked"))
            return;
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        // The empty count is read from the live table at send time, not taken from the event
        // parameter.
        additionalData.Add("empty_slot_count", TableManager.Instance.GetCurrentActiveTable().GetSlotController().DetectEmptySlotPointsOnSlotOpened().Count);
        additionalData = EventFunctions.Instance.AddFixedEvents(additionalData);

        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnShuffleButtonClicked,
            parameters: additionalData,
            withEventName: "shuffle_button_clicked",
            additionalData: null);
    }
    public void CustomEventInterstitialShowed(object paramaters)
    {
        // CustomInsterstitial uses this same key, so on the first interstitial only the handler
        // that runs first sends; the other finds the key set and returns.
        if (!FirstTime("interstitial_showed"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnInterstitialShowed,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "interstitial_showed",
            additionalData: null);
    }
    public void CustomRewardedAdReceived(object paramaters)
    {
        // CustomRewarded shares the rewarded_ad_received key, so only one of the two ever sends.
        if (!FirstTime("rewarded_ad_received"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnRewardedAdReceived,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "rewarded_ad_received",
            additionalData: null);
    }
    public void CustomEventRestart(object paramaters)
    {
        // RESTART and RESTART_BUTTON_CLICKED use separate keys, so each sends once.
        if (!FirstTime("restart_time"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnRestartTime,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "restart_time",
            additionalData: null);
    }
    public void CustomEventRestartButtonClicked(object paramaters)
    {
        if (!FirstTime("restart_button_clicked"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnRestartButtonClicked,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "restart_button_clicked",
            additionalData: null);
    }
    public void CustomEventNoMoreMovesPanelOpened(object paramaters)
    {
        // Opened and closed panel events use separate keys, so each is reported once.
        if (!FirstTime("no_more_moves_panel_opened"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnNoMoreMovesShowed,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "no_more_moves_panel_opened",
            additionalData: null);
    }
    public void CustomEventNoMoreMovesPanelClosed(object parameters)
    {
        if (!FirstTime("no_more_moves_panel_closed"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnNoMoreMoveClosed,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "no_more_moves_panel_closed",
            additionalData: null);
    }
    public void CustomEventShuffleButtonClicked(object parameters)
    {
        // Sent once, under OnNoMoreMoveShuffleButtonClicked, with the same live empty count as
        // CustomEventShuffle.
        if (!FirstTime("no_more_moves_panel_shuffle_button_clicked"))
            return;
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        additionalData.Add("empty_slot_count", TableManager.Instance.GetCurrentActiveTable().GetSlotController().DetectEmptySlotPointsOnSlotOpened().Count);
        additionalData = EventFunctions.Instance.AddFixedEvents(additionalData);

        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnNoMoreMoveShuffleButtonClicked,
            parameters: additionalData,
            withEventName: "no_more_moves_panel_shuffle_button_clicked",
            additionalData: null);
    }
    public void CustomEventOnApplicationQuit(object parameters)
    {
        // Sent on every quit, without a gate. decreaseTarget is true, so level_in_table and
        // table_level go out one lower; a table level of 2 is reported as 1.
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnApplicationQuitComplete,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>(), true),
            withEventName: "application_quit",
            additionalData: null);
    }
    public void CustomEventSlotsAreFull(object parameters)
    {
        // The key slots_are_full limits this to the first full-slots event.
        if (!FirstTime("slots_are_full"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnSlotsFull,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "slots_are_full",
            additionalData: null);
    }
    private void CustomTargetReached(object parameters)
    {
        // The timer events below run before the first-time gate, so they are sent on every target
        // reached; only target_reached itself is sent once.
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        // money_collected is added as text, then the fixed fields join it in AddFixedEvents.
        additionalData.Add("money_collected", EventFunctions.Instance.GetMoney().ToString());

        // A level-in-table number equal to the list length marks the table's last target. With 5
        // targets, current index 4 gives 5 and takes the table timer path; indices 0 to 3 take the
        // level timer.
        if (EventFunctions.Instance.GetLevelInTableIndex() == GlobalVariables.CurrentLevelData.GetTargetList().Count)
        {
            EVentLevelSystem.Instance.SendFirstTimerTableLevel();
        }
        else
        {
            EVentLevelSystem.Instance.SendFirstTimerLevel();
        }
        if (!FirstTime("target_reached"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnTargetReached,
            parameters: EventFunctions.Instance.AddFixedEvents(additionalData),
            withEventName: "target_reached",
            additionalData: null);
    }
    private void CustomIAPPurchase(object parameters)
    {
        // Only the first purchase reaches the send, since the iap_purchase key is set on the first
        // call. The parameter must be IAPEventParameters for the IAPType read to work.
        if (!FirstTime("iap_purchase"))
            return;
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        // IAPType is compared with the name of ProductType.Subscription. That comparison alone
        // picks which fixed number, 320 or 149, is passed to SendEventsWithForcedRevenue.
        if ((parameters as IAPEventParameters).IAPType == ProductType.Subscription.ToString())
        {
            additionalData.Add("is_subscription", true);
            FirebaseManager.Instance.SendEventsWithForcedRevenue(CustomEventDefinitions.OnIaPPurchase, 320,parameters, additionalData, true);
        }
        else
        {
            additionalData.Add("is_subscription", false);
            FirebaseManager.Instance.SendEventsWithForcedRevenue(CustomEventDefinitions.OnIaPPurchase, 149,parameters, additionalData, true);
        }

       
    }
    private void CustomTutorialStarted(object parameters)
    {
        // Tutorial start and completion use separate keys and are sent once each.
        if (!FirstTime("merge_tutorial_started"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnTutorialStarted,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "merge_tutorial_started",
            additionalData: null);
    }
    private void CustomTutorialCompleted(object parameters)
    {
        if (!FirstTime("merge_tutorial_completed"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnTutorialCompleted,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "merge_tutorial_completed",
            additionalData: null);
    }
    private void CustomMergeButtonClicked(object parameters)
    {
        if (!FirstTime("merge_button_clicked"))
            return;
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        // parameters.ToString() becomes item_key, so a null parameter throws here.
        additionalData.Add("item_key", parameters.ToString());

        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnMergeButtonClicked,
            parameters: EventFunctions.Instance.AddFixedEvents(additionalData),
            withEventName: "merge_button_clicked",
            additionalData: null);
    }
    private void CustomMerge(object parameters)
    {
        // MergeCount rises and is saved on every merge, before the gate that limits the analytics
        // event to the first merge.
        GlobalVariables.GameData.Player.MergeCount++;
        new EvraZo.SaveLoadManager.DataManagerFacade().Save(GlobalVariables.GameData);
        if (!FirstTime("merge"))
            return;
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        MergeEventParameters mergeParameters = parameters as MergeEventParameters;

        // Reports the merge as going from CoinIndex to CoinIndex + 1, for example 2 to 3; the
        // parameter must be MergeEventParameters.
        additionalData.Add("item_from_level", mergeParameters.CoinIndex);
        additionalData.Add("item_to_level", mergeParameters.CoinIndex + 1);

        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnMerge,
            parameters: EventFunctions.Instance.AddFixedEvents(additionalData),
            withEventName: "merge",
            additionalData: null);
    }
    private void CustomExtraCoinOffered(object parameters)
    {
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        additionalData.Add("item_value", parameters.ToString());

        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnExtraCoinOffered,
            parameters: EventFunctions.Instance.AddFixedEvents(additionalData),
            withEventName: "extra_coin_offered",
            additionalData: null);
    }
     public void CustomRentSlotAvailable(object parameters)
     {
         Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide
     
         // Sent on every occurrence. For the event name, the index text is lowercased and spaces
         // become underscores, so index 3 gives free_spend_available_3.
         additionalData.Add("item_value", (parameters as RentSlotAvailableEventParameters).slotSystemIndex.ToString());
     
         FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnRentSlotAvailable,
             parameters: EventFunctions.Instance.AddFixedEvents(additionalData),
             withEventName: "free_spend_available_" + (parameters as RentSlotAvailableEventParameters).slotSystemIndex.ToString().ToLower().Replace(" ","_"),
             additionalData: null);
     }
    public void CustomRentSlotOpened(object parameters)
    {
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        // Same naming as CustomRentSlotAvailable with the free_spend_opened_ prefix; needs
        // RentSlotOpenedEventParameters.
        additionalData.Add("item_value", (parameters as RentSlotOpenedEventParameters).RentSlotIndex.ToString());

        
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnRentSlotOpened,
            parameters: EventFunctions.Instance.AddFixedEvents(additionalData),
            withEventName: "free_spend_opened_" + (parameters as RentSlotOpenedEventParameters).RentSlotIndex.ToString().ToLower().Replace(" ","_"),
            additionalData: null);
    }
    public void CustomRentSlotClosed(object parameters)
    {
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        // Mirrors CustomRentSlotOpened with the free_spend_closed_ prefix and
        // RentSlotClosedEventParameters.
        additionalData.Add("item_value", (parameters as RentSlotClosedEventParameters).RentSlotIndex.ToString());

        
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnRentSlotClosed,
            parameters: EventFunctions.Instance.AddFixedEvents(additionalData),
            withEventName: "free_spend_closed_" + (parameters as RentSlotClosedEventParameters).RentSlotIndex.ToString().ToLower().Replace(" ","_"),
            additionalData: null);
    }
    private void Custom2xIncome(object parameters)
    {
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide
        // Sent on every activation, with only the fixed fields.
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.On2xIncomeAchieved,
            parameters: EventFunctions.Instance.AddFixedEvents(additionalData),
            withEventName: "slot_active_x2",
            additionalData: null);
    }
    private void CustomSlotOpened(object parameters)
    {
        // The key holds the unlocked coin-type count read at this moment, so each count is
        // reported once: reaching 4 types sends new_merge_coin_4 only the first time.
        // OpenedCoinIndex from the parameter goes into item_from_level.
        if (!FirstTime("new_merge_coin_" + EventFunctions.Instance.GetCoinTypesCount()))
            return;
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide
        additionalData.Add("item_from_level", (parameters as NewCoinOpenedEventParameters).OpenedCoinIndex);

        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnMergableBrokerFound,
            parameters: EventFunctions.Instance.AddFixedEvents(additionalData),
            withEventName: "new_merge_coin_" + EventFunctions.Instance.GetCoinTypesCount(),
            additionalData: null);
    }
    private void CustomExtraCoinClaimed(object parameters)
    {
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnExtraCoinClaimed,
            parameters: EventFunctions.Instance.AddFixedEvents(additionalData),
            withEventName: "extra_coin_claimed",
            additionalData: null);
    }
    private void CustomIAPPanelOpened(object parameters)
    {
        if (!FirstTime("iap_window_opened"))
            return;
        // The iap_window_opened key limits this to the first opening.
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnIaPWindowOpen,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "iap_window_opened",
            additionalData: null);
    }
    private void CustomInsterstitial(object parameters)
    {
        // Second INTERSTITIAL_SHOWED handler, sharing the interstitial_showed key with
        // CustomEventInterstitialShowed.
        if (!FirstTime("interstitial_showed"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnInterstitialShowed,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "interstitial_showed",
            additionalData: null);
    }
    private void CustomRewarded(object parameters)
    {
        // Second REWARDED_AD_RECEIVED handler, sharing its key with CustomRewardedAdReceived.
        if (!FirstTime("rewarded_ad_received"))
            return;
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnRewardedAdReceived,
            parameters: EventFunctions.Instance.AddFixedEvents(new Dictionary<string, object>()),
            withEventName: "rewarded_ad_received",
            additionalData: null);
    }
    private void CustomLevelStart(object parameters)
    {
        // levelTimer is written only by EVentLevelSystem.SendLevelEvent, so nothing is sent on
        // level start until that has run once.
        var doesPrefsHaveKey = PlayerPrefs.HasKey("levelTimer");
        if (!doesPrefsHaveKey)
            return;
        
        EVentLevelSystem.Instance.SendLevelEvent();
    }
    private void CustomLevelComplete(object parameters)
    {
        // The level number is read when the event fires. Completing the same level number again
        // returns here, which also skips the delayed SendLevelEvent below.
        if (!FirstTime("level_" + (EventFunctions.Instance.GetLevelIndex()) +  "_completed"))
            return;
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide
        additionalData.Add("name", LevelManager.Instance.SpawnedLevel.name);
        additionalData = EventFunctions.Instance.AddFixedEvents(additionalData);
        // Overwritten with half the target by integer division, so 7 becomes 3, the same as in the
        // level-started event.
        additionalData["level_target"] = EventFunctions.Instance.GetLevelTarget() / 2;
        // levelTime is sent divided by 60 and as given; the parameter must be
        // LevelCompleteEventParameters.
        additionalData.Add("time_elapsed", (((parameters as LevelCompleteEventParameters).levelTime) / 60));
        additionalData.Add("time_elapsed_second", (parameters as LevelCompleteEventParameters).levelTime);
        additionalData.Add("level_id", LevelManager.Instance._levelIndex + 1);

        // No definition is passed, only the parameters and the generated name, such as
        // level_4_completed.
        FirebaseManager.Instance.SendEvent(additionalData: null,
            parameters: additionalData, withEventName: "level_" + (EventFunctions.Instance.GetLevelIndex()) +  "_completed");

        // SendLevelEvent runs when the 2f wait tween built by UtilsMethod completes, not straight
        // away.
        UtilsMethod.CreateWaitForTweenBaseOnTimeScale(2f).OnComplete(() => { EVentLevelSystem.Instance.SendLevelEvent(); });
    }
    private void CustomAdsMonetization(object parameters)
    {
    }
    private void CustomTableChanged(object parameters)
    {
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide
        // Sent on every table change, with no gate, and carries the spawned level's name with the
        // fixed fields.
        additionalData.Add("name", LevelManager.Instance.SpawnedLevel.name);
        additionalData = EventFunctions.Instance.AddFixedEvents(additionalData);

        // Integer division by 5 names the table: level-in-table 5 to 9 gives table_1_completed,
        // and 1 to 4 gives table_0_completed.
        FirebaseManager.Instance.SendEvent(additionalData: null,
            parameters: additionalData, withEventName: "table_" + (EventFunctions.Instance.GetLevelInTableIndex() / 5) +  "_completed");
    }
    private void CustomShuffleShowedUp(object parameters)
    {
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide
        // Sent every time with the live empty count; it reuses the OnShuffleButtonClicked
        // definition under the name shuffle_showed.
        additionalData.Add("empty_slot_count", TableManager.Instance.GetCurrentActiveTable().GetSlotController().DetectEmptySlotPointsOnSlotOpened().Count);
        additionalData = EventFunctions.Instance.AddFixedEvents(additionalData);

        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnShuffleButtonClicked,
            parameters: additionalData,
            withEventName: "shuffle_showed",
            additionalData: null);
    }
    private void CustomLevelInitializationComplete(object parameters)
    {
        
    }
    /// <summary>
    /// Returns true only for the first call with a given name, and stores first_event_ plus that
    /// name in PlayerPrefs so the gate holds for as long as the key is kept. FirstTime("merge") is
    /// true once, then false.
    /// </summary>
    private bool FirstTime(string eventName)
    {
        if (PlayerPrefs.HasKey("first_event_" + eventName))
            return false;
        PlayerPrefs.SetInt("first_event_" + eventName, 1);
        return true;
    }
}
