/*
 * Once Firebase dependencies are available, gets the messaging token. On the first launch that has
 * a token, it saves the token under the PlayerPrefs key "PushToken" and logs push_grant. On later
 * launches it logs push_show, and if the dependencies are missing it only logs the status. The
 * token callback runs on Unity's main thread, where PlayerPrefs is used.
 */
using Firebase;
using Firebase.Extensions;
using UnityEngine;

using Firebase.Messaging;

public class FirebaseInit : MonoBehaviour
{
    private void Start()
    {
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            var dependencyStatus = task.Result;
            if (dependencyStatus == DependencyStatus.Available)
            {

                // ContinueWithOnMainThread makes the PlayerPrefs calls below run on Unity's main
                // thread.
                FirebaseMessaging.GetTokenAsync().ContinueWithOnMainThread(tokenTask =>
                {
                    Debug.LogError(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + ": " + System.Reflection.MethodBase.GetCurrentMethod().Name + ": token received");

                    // Only checks that the key exists. The stored token is not compared with the
                    // new one or replaced.
                    if (PlayerPrefs.HasKey("PushToken"))
                    {
                        FirebaseManager.LogEvent("push_show");
                        Debug.LogError(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + ": " + System.Reflection.MethodBase.GetCurrentMethod().Name + ": push_show");
                    }
                    else
                    {
                        // tokenTask.Result rethrows if the token request failed.
                        PlayerPrefs.SetString("PushToken", tokenTask.Result);
                        FirebaseManager.LogEvent("push_grant");
                        Debug.LogError(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + ": " + System.Reflection.MethodBase.GetCurrentMethod().Name + ": push_grant");
                    }


                });
            }
            else
            {
                Debug.LogError("Could not resolve all Firebase dependencies: " + dependencyStatus);
            }
        });
    }
}
