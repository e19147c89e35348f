/*
 * Shows the Google Play in-app review flow, either after the component has been enabled for 600
 * seconds of frame time or whenever RequestReview is called. Update adds up the timer and triggers
 * DeleyadRequest. That starts a coroutine which requests review info and launches the flow only if
 * the request succeeded.
 */
using System.Collections;
using System.Collections.Generic;
using Google.Play.Review;
using UnityEngine;

public class IARManager : MonoBehaviour
{
    private ReviewManager _reviewManager;
    private PlayReviewInfo _playReviewInfo;

    /// <summary>
    /// Seconds summed from Time.deltaTime while the component is enabled; nothing resets it.
    /// </summary>
    private float _timer;
    
    public void Start()
    {
        _reviewManager = new ReviewManager();
    }
    
    public void Update()
    {
        _timer += Time.deltaTime;
        
        if(_timer >= 600)
        {
            DeleyadRequest();
        }
    }

    public void RequestReview()
    {
        StartCoroutine(StartInAppReviewProcess());
    }
    
    private void DeleyadRequest()
    {
        // Disabling the component stops Update, so the timed request fires only once. The
        // coroutine started next still runs, because disabling a MonoBehaviour does not stop its
        // coroutines.
        enabled = false;
        RequestReview();
    }
    
    private IEnumerator StartInAppReviewProcess()
    {
        var requestFlowOperation = _reviewManager.RequestReviewFlow();
        yield return requestFlowOperation;
        // If the request fails, the launch step is skipped and no review is shown.
        if (requestFlowOperation.Error != ReviewErrorCode.NoError)
        {
            yield break;
        }
        _playReviewInfo = requestFlowOperation.GetResult();    

        var launchFlowOperation = _reviewManager.LaunchReviewFlow(_playReviewInfo);
   
        yield return launchFlowOperation;
        _playReviewInfo = null; // Reset the object

        if (launchFlowOperation.Error != ReviewErrorCode.NoError)
        {
            yield break;
        }
    }
}
