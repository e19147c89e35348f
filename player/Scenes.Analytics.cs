// The game scene's analytics objects: the senders to the analytics SDKs.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildAnalytics(GameObject managers)
        {
            managers.AddComponent<FirebaseManager>();
            managers.AddComponent<LogController>();
            managers.AddComponent<PlayerDataHolder>();
        }
    }
}
