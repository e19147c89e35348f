/*
 * An event bus keyed by EventTypes. AllEventsData holds one slot per enum value, found by casting
 * the type to int. Subscribe creates an ObjectEvent for a slot the first time it is used, and
 * Raise invokes that event with an object parameter. If a slot was never touched, Raise only logs
 * who called it. Instance is set in Awake and cleared in OnDestroy, and the list is also built in
 * Awake, so Subscribe, UnSubscribe and Raise depend on Awake having run first. The many public
 * ObjectEvent fields are separate objects and are not used by Raise or Subscribe.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;
public partial class GameEventManager : MonoBehaviour
{
    private static GameEventManager instance;

    /// <summary>
    /// The index is (int)EventTypes, so the enum values must run from 0 without gaps to stay inside
    /// the list.
    /// </summary>
    public List<ActionData> AllEventsData;
    public ObjectEvent HasMergeableSlotEvent;
    public ObjectEvent MergeButtonClickedEvent;
    public ObjectEvent MergeEvent;
    public ObjectEvent DealEvent;
    public ObjectEvent TransferCompleteEvent;
    public ObjectEvent TransferFailEvent;
    public ObjectEvent SlotOpenActivatedEvent;
    public ObjectEvent SlotOpenedEvent;
    public ObjectEvent SlotLockedActivateEvent;
    public ObjectEvent SlotLockedEvent;
    public ObjectEvent TargetReachedEvent;
    public ObjectEvent NewCoinOpenedEvent;
    public ObjectEvent CoinRemovedFromGameEvent;
    public ObjectEvent ShuffleShowedUp;
    public ObjectEvent ShuffleCompleteEvent;
    public ObjectEvent RentSlotOpenedEvent;
    public ObjectEvent RentSlotThrowCoinEvent;
    public ObjectEvent RentSlotClosedEvent;
    public ObjectEvent ExtraCoinOfferedEvent;
    public ObjectEvent ExtraCoinAddedEvent;
    public ObjectEvent ExtraCoinOfferRemovedEvent;
    public ObjectEvent Money2xActivatedEvent;
    public ObjectEvent Money2xDeactivatedEvent;

    public ObjectEvent GameInitializationCompleteEvent;
    public ObjectEvent TutorialStateChangeEvent;

    public ObjectEvent Interstitial_Showed;
    public ObjectEvent RewardedAdReceived;
    public ObjectEvent IapPurchase;
    public ObjectEvent IapPanelOpened;
    public ObjectEvent TutorialStarted;
    public ObjectEvent TutorialCompleted;
    public ObjectEvent RentSlotAvailable;
    public ObjectEvent Restart;
    public ObjectEvent SlotsAreFull;
    public ObjectEvent Interstitial;
    public ObjectEvent Rewarded;
    public ObjectEvent LevelStart;
    public ObjectEvent LevelComplete;
    public ObjectEvent AdsMonetization;
    public ObjectEvent TableChanged;
    public ObjectEvent RestartButtonClicked;
    public ObjectEvent EnergyRenew;
    public ObjectEvent EnergyRanOut;
    public ObjectEvent HoldOnCoins;
    public ObjectEvent DropCoins;
    public ObjectEvent DealStartEvent;
    public ObjectEvent TouchScreenEvent;
    public ObjectEvent OpenedSlotsFullnessEvent;
    public ObjectEvent SkipItSystemActivationEvent;
    public ObjectEvent SkipItCouponsChangedEvent;
    public ObjectEvent EmptySlotCountEvent;
    public ObjectEvent ShuffleButtonClickEvent;
    public ObjectEvent NoMoreMovesPanelOpenedEvent;
    public ObjectEvent NoMoreMovesPanelClosedEvent;
    public ObjectEvent TableChangingEvent;

    public ObjectEvent OnApplicationQuitEvent;


    /// <summary>
    /// Returns null before Awake and after this object has been destroyed.
    /// </summary>
    public static GameEventManager Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// Replaces the list each time, which drops any entries set in the inspector and any earlier
    /// subscriptions. Each slot starts with a null defaultEvent.
    /// </summary>
    void Awake()
    {
        instance = this;
        AllEventsData = new List<ActionData>();
        foreach (EventTypes type in System.Enum.GetValues(typeof(EventTypes)))
            AllEventsData.Add(new ActionData());
    }

    private void OnDestroy()
    {
        instance = null;
    }


    private void Update()
    {
    }

    /// <summary>
    /// Subscribers to ONQUIT receive null as the parameter.
    /// </summary>
    private void OnApplicationQuit()
    {
        Raise(null, EventTypes.ONQUIT);
    }

    public void Raise(object parameter, EventTypes type)
    {
        // A null defaultEvent means nobody ever called Subscribe or UnSubscribe for this type.
        if (AllEventsData[(int)type].defaultEvent != null)
        {
            AllEventsData[(int)type].defaultEvent.Invoke(parameter);
        }
        else
        {
            // Frame 1 is the method that called Raise, so the log names that caller's module, type
            // and method.
            var stackTrace = new System.Diagnostics.StackTrace();
            Debug.Log($"<color=green> Raising event: {type.ToString()} from {stackTrace.GetFrame(1).GetMethod().Module}," +
                $"{stackTrace.GetFrame(1).GetMethod().DeclaringType}.{stackTrace.GetFrame(1).GetMethod().Name}</color>");

        }
    }

    public void Subscribe(EventTypes type, UnityAction<object> action)
    {
        // Listeners are added to the same ObjectEvent each time, so they are invoked in the order
        // they subscribed.
        if (AllEventsData[(int)type].defaultEvent != null)
        {
            AllEventsData[(int)type].defaultEvent.AddListener(action);
        }
        else
        {
            // On the first subscription the event is created and tagged with the enum name in
            // AdditionalInfo.
            AllEventsData[(int)type].defaultEvent = new ObjectEvent();
            AllEventsData[(int)type].defaultEvent.AddListener(action);
            AllEventsData[(int)type].defaultEvent.AdditionalInfo = type.ToString();


        }

    }

    public void UnSubscribe(EventTypes type, UnityAction<object> action)
    {
        if (AllEventsData[(int)type].defaultEvent != null)
        {
            AllEventsData[(int)type].defaultEvent.RemoveListener(action);
        }
        else
        {
            // Unsubscribing from an untouched type also creates an empty event. After that, Raise
            // invokes an event with no listeners instead of logging.
            AllEventsData[(int)type].defaultEvent = new ObjectEvent();
            AllEventsData[(int)type].defaultEvent.RemoveListener(action);
            AllEventsData[(int)type].defaultEvent.AdditionalInfo = type.ToString();

        }
    }

    public class ActionData
    {

        public UnityAction<object> action;
        public ObjectEvent defaultEvent;
    }
}
