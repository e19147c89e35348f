/*
 * Times play for analytics with two timers that grow by Time.deltaTime every frame, one per level
 * target and one per table. When a target is reached, EventListener calls SendFirstTimerLevel or
 * SendFirstTimerTableLevel. Each sends the rounded elapsed time through FirebaseManager, with the
 * shared fields from EventFunctions.AddFixedEvents, and then hands over to a private Timer method
 * that sends a follow-up event and zeroes its timer. SendLevelEvent stores the level timer in
 * PlayerPrefs and sends a progression start.
 */
using System.Collections.Generic;
using LionStudios.Suite.Analytics;
using UnityEngine;

public class EVentLevelSystem : MonoBehaviour
{
    private static EVentLevelSystem instance;
    private float timeElapsed;
    public float timeElapsedForTableLevel;
    [SerializeField] private int NextLevelTime;

    public static EVentLevelSystem Instance
    {
        get
        {
            return instance;
        }
    }
    /// <summary>
    /// Only the first instance to wake is kept; any later one destroys its whole GameObject here.
    /// </summary>
    void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(this.gameObject);
            return;
        }
        instance = this;
    }

    void Start()
    {
        timeElapsed = 0;
        timeElapsedForTableLevel = 0;
    }

    public void SendFirstTimerLevel()
    {
        // The tutorial level returns before TimerLevel, so timeElapsed is not reset and its time
        // counts toward the next target.
        if (LevelManager.Instance.SpawnedLevel.name == "tutorial_level")
            return;
        
        Debug.Log("First Level Target Reached!");
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        additionalData.Add("time", timeElapsed);
        additionalData = EventFunctions.Instance.AddFixedEvents(additionalData);
        additionalData.Add("next_level_arrived_time", 0);

        // Mathf.RoundToInt sends halves to the even integer: 12.6 gives 13, but 12.5 gives 12.
        int rounded = Mathf.RoundToInt(timeElapsed);

        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnFirstLevelTarget,
            parameters: new Dictionary<string, object>(){
                { "event_name", "level_arrived_time" },
                { "value", rounded }},
            withEventName: "level_arrived_time",
            additionalData: additionalData);
        
        // TimerLevel zeroes timeElapsed at its end, so it has to run after this method has read
        // the time.
        TimerLevel();
    }

    /// <summary>
    /// Same steps as SendFirstTimerLevel, applied to the table timer and without the tutorial
    /// check.
    /// </summary>
    public void SendFirstTimerTableLevel()
    {
        Debug.Log("First Tablel Target Reached!");


        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        additionalData.Add("time", timeElapsedForTableLevel);
        additionalData = EventFunctions.Instance.AddFixedEvents(additionalData);
        additionalData.Add("next_table_arrived_time", 0);
        
        int rounded = Mathf.RoundToInt(timeElapsedForTableLevel);

        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnFirstTableLevelTarget,
            parameters: new Dictionary<string, object>(){
                { "event_name", "table_arrived_time" },
                { "value", rounded }},
            withEventName: "table_arrived_time",
            additionalData: additionalData);
        
        TimerTableLevel();
    }

    /// <summary>
    /// Zeroes the table timer without sending anything.
    /// </summary>
    public void ResetTimerTableLevel()
    {
        timeElapsedForTableLevel = 0;
    }

    void Update()
    {
        timeElapsed += Time.deltaTime;
        timeElapsedForTableLevel += Time.deltaTime;
    }

    public void SendLevelEvent()
    {
        // Writing levelTimer is what lets EventListener.CustomLevelStart pass its HasKey check
        // later.
        PlayerPrefs.SetFloat("levelTimer", timeElapsed);
        EventManager.Instance.SendProgressionEvent(EventManager.ProgressionTypes.START, LevelManager.Instance._levelIndex + 1);
    }

    /// <summary>
    /// Sends the arrival event, saves this level's time under its index, sends the next level's
    /// started event, and restarts the timer.
    /// </summary>
    private void TimerLevel()
    {
        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        additionalData.Add("time", timeElapsed);
        additionalData = EventFunctions.Instance.AddFixedEvents(additionalData);
        additionalData.Add("next_level_arrived_time", 0);
        
        int rounded = Mathf.RoundToInt(timeElapsed);
        
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnLevelArrived,
            parameters: new Dictionary<string, object>(){
                { "event_name", "level_arrived_time" },
                { "value", rounded }},
            withEventName: "level_arrived_time",
            additionalData: additionalData);

        string currentIndex = "" + LevelManager.Instance._levelIndex;
        // The key is the bare index, so index 3 stores its time under "3"; the block below reads
        // "4", which exists only if that level was timed before.
        PlayerPrefs.SetFloat(currentIndex, timeElapsed);

        string nextIndex = "" + (LevelManager.Instance._levelIndex + 1);

        // The level-started event carries the level's data, and its stored time when there is one.
        additionalData.Clear();
        additionalData.Add("name", LevelManager.Instance.SpawnedLevel.name);
        additionalData = EventFunctions.Instance.AddFixedEvents(additionalData);
        // The indexer is used here because AddFixedEvents already added level_target and Add would
        // throw; integer division halves it, so a target of 7 becomes 3.
        additionalData["level_target"] = EventFunctions.Instance.GetLevelTarget() / 2;
        if (PlayerPrefs.HasKey(nextIndex)) 
        {
            float actualTime = PlayerPrefs.GetFloat(nextIndex);
            // Stored seconds go out both divided by 60 and raw: 90 gives 1.5 and 90.
            additionalData.Add("time_elapsed", (actualTime / 60));
            additionalData.Add("time_elapsed_second", actualTime);
        }
        additionalData.Add("level_id", LevelManager.Instance._levelIndex + 1);

        // For _levelIndex 3, the event is named level_4_started.
        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnLevelStarted,
            parameters: additionalData,
            withEventName: "level_" + (LevelManager.Instance._levelIndex + 1) + "_started",
            additionalData: null);
        timeElapsed = 0;
    }
    
    private void TimerTableLevel()
    {
        Debug.Log("Table Target Reached!");

        Dictionary<string, object> additionalData = new Dictionary<string, object>(); // Additional data you wish to provide

        additionalData.Add("time", timeElapsedForTableLevel);
        additionalData = EventFunctions.Instance.AddFixedEvents(additionalData);
        additionalData.Add("next_table_arrived_time", 0);

        int rounded = Mathf.RoundToInt(timeElapsedForTableLevel);

        FirebaseManager.Instance.SendEvent(definition: CustomEventDefinitions.OnTableArrived,
            parameters: new Dictionary<string, object>(){
                { "event_name", "table_arrived_time" },
                { "value", rounded }},
            withEventName: "table_arrived_time",
            additionalData: additionalData);
        // The table timer restarts here, so each table time covers the span since the last table
        // target or the last ResetTimerTableLevel call.
        timeElapsedForTableLevel = 0;
    }
}
