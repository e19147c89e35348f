/*
 * Sends one-time analytics events when other code fills in its status strings. Each frame, Update
 * checks four string fields, each paired with a SendOnce flag. The first time a string is
 * non-empty, it sets the flag and sends a ByteBrew custom event and a Firebase Analytics event. It
 * also logs, once, the seconds from StartTime to the first Update in the AVLGAME scene.
 */
using System.Collections.Generic;
using System.Linq;
using ElreNix.Utils;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LogController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the last instance to wake wins.
    /// </summary>
    public static LogController Instance;

    /// <summary>
    /// Other code sets these strings. A non-empty value sends the matching event once, and the flag
    /// then blocks repeats even if the string changes.
    /// </summary>
    public string firebasefetchnotsuccessfull;
    public bool firebasefetchnotsuccessfullSendOnce;


    public string firebasefetchsuccessfull;
    public bool firebasefetchsuccessfullSendOnce;

    public string userloadedfromdefault;
    public bool userloadedfromdefaultSendOnce;

    public string userloadedfromremote;
    public bool userloadedfromremoteSendOnce;

    private string _prefKeySessionCount = "com.byte.session_count";
    
    public float StartTime;
    public float EndTime;
    public bool TimeSendOnce;
    private void Awake()
    {
        Instance = this;
    }
    private void Start()
    {
    }
    private void Update()
    {

        if (!string.IsNullOrEmpty(firebasefetchnotsuccessfull) && !firebasefetchnotsuccessfullSendOnce)
        {
            // The flag is set before sending, so the event is not retried on later frames even if
            // a send throws.
            firebasefetchnotsuccessfullSendOnce = true;
            SendByteBrewEvent("FirebaseNotSuccessfullFetch", null);

            Dictionary<string, object> b = new Dictionary<string, object>();
            // Unlike the other three events, this one carries an empty value instead of the
            // field's text.
            b.Add("FirebaseNotSuccessfullFetch", "");
            FirebaseAnalytics.LogEvent("FirebaseNotSuccessfullFetch", b);

        }
        if (!string.IsNullOrEmpty(firebasefetchsuccessfull) && !firebasefetchsuccessfullSendOnce)
        {
            firebasefetchsuccessfullSendOnce = true;
            SendByteBrewEvent("FirebaseSuccessfullFetch", null);

            Dictionary<string, object> a = new Dictionary<string, object>();
            a.Add("FirebaseSuccessfullFetch", firebasefetchsuccessfull);
            FirebaseAnalytics.LogEvent("FirebaseSuccessfullFetch", a);
        }
        if (!string.IsNullOrEmpty(userloadedfromdefault) && !userloadedfromdefaultSendOnce)
        {
            userloadedfromdefaultSendOnce = true;
            SendByteBrewEvent("UserLoadedFromDefault", null);

            Dictionary<string, object> a = new Dictionary<string, object>();
            a.Add("UserLoadedFromDefault", userloadedfromdefault);
            FirebaseAnalytics.LogEvent("UserLoadedFromDefault", a);
        }
        if (!string.IsNullOrEmpty(userloadedfromremote) && !userloadedfromremoteSendOnce)
        {
            userloadedfromremoteSendOnce = true;
            SendByteBrewEvent("UserLoadedFromFirebase", null);

            Dictionary<string, object> a = new Dictionary<string, object>();
            a.Add("UserLoadedFromFirebase", userloadedfromremote);
            FirebaseAnalytics.LogEvent("UserLoadedFromFirebase", a);
        }
        // A StartTime of 0 is treated as not yet recorded.
        if (SceneManager.GetActiveScene().name == "AVLGAME"
        && StartTime != 0
        && !TimeSendOnce)
        {
            // realtimeSinceStartup ignores time scale and pausing, so the difference is in
            // wall-clock seconds.
            EndTime = Time.realtimeSinceStartup;
            var dif = EndTime -StartTime;
            LogManager.Instance.DebugLog(dif.ToString());
            TimeSendOnce = true;
        }
    }

    void SendByteBrewEvent(string EventName, Dictionary<string, object> additionalData)
    {
        ByteBrewEvent newEvent = new ByteBrewEvent();
        newEvent.Type = EventName;
        // With no extra data, the event ID is just the event name. Every call in Update passes
        // null, so that branch is always taken here.
        newEvent.EventID = additionalData != null ? ParseEventValuesForByteBrew(additionalData) : EventName;
        ByteBrew.NewCustomEvent(new ByteBrewEvent[] { newEvent });
    }

    public string ParseEventValuesForByteBrew(Dictionary<string, object> values)
    {
        string valuesString = "";

        // First() throws on an empty dictionary, so callers must pass at least one entry.
        var firstValue = values.First();

        // For example, {a: 1, b: 2} becomes "a : 1; b : 2".
        valuesString += firstValue.Key + " : " + firstValue.Value;
        foreach (var item in values.Skip(1))
        {
            valuesString += "; " + item.Key + " : " + item.Value;
        }
        LogManager.Instance.DebugLog(valuesString);

        return valuesString;
    }
}
