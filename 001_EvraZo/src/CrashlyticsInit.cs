/*
 * Waits for Firebase to check and fix its dependencies, then turns on fatal reporting of uncaught
 * exceptions in Crashlytics; if the dependencies are not available it only logs the status.
 */
using Firebase;
using UnityEngine;

using Firebase.Crashlytics;

public class CrashlyticsInit : MonoBehaviour
{
    private void Start()
    {
        // The callback runs when the dependency check finishes, so Crashlytics is set up after
        // Start has returned.
        FirebaseApp.CheckAndFixDependenciesAsync().ContinueWith(task =>
        {
            var dependencyStatus = task.Result;
            if (dependencyStatus == DependencyStatus.Available)
            {
                Debug.LogError(System.Reflection.MethodBase.GetCurrentMethod().DeclaringType.Name + ": " + System.Reflection.MethodBase.GetCurrentMethod().Name + ":" + dependencyStatus);

                // This is set only when the status is Available.
                Crashlytics.ReportUncaughtExceptionsAsFatal = true;
            }
            else
            {
                Debug.LogError("Could not resolve all Firebase dependencies: " + dependencyStatus);
            }
        });
    }
}
