// Stand-in for the Firebase SDK's app, messaging and crashlytics parts (Firebase, Firebase.Extensions,
// Firebase.Messaging, Firebase.Crashlytics): the dependency check and the push token complete at
// once with success; the token is a generated id.
using System;
using System.Threading.Tasks;

namespace Firebase
{
    public enum DependencyStatus { Available, UnavailableOther }

    public partial class FirebaseApp
    {
        public static Task<DependencyStatus> CheckAndFixDependenciesAsync() { return Task.FromResult(DependencyStatus.Available); }
    }
}

namespace Firebase.Extensions
{
    public static class TaskExtension
    {
        public static Task ContinueWithOnMainThread<T>(this Task<T> task, Action<Task<T>> continuation)
        {
            return task.ContinueWith(t => UnityEngine.Engine.Post(() => continuation(t)));
        }
    }
}

namespace Firebase.Messaging
{
    public static class FirebaseMessaging
    {
        public static Task<string> GetTokenAsync() { return Task.FromResult(Guid.NewGuid().ToString("N")); }
    }
}

namespace Firebase.Crashlytics
{
    public static class Crashlytics
    {
        public static bool ReportUncaughtExceptionsAsFatal { get; set; }
    }
}
