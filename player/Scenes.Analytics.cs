// The game scene's analytics objects: the senders to the analytics SDKs and the listener that turns game events into them.
using UnityEngine;

namespace Player
{
    public static partial class Scenes
    {
        private static void BuildAnalytics(GameObject managers)
        {
            EventManager events = managers.AddComponent<EventManager>();
            events.UseGameAnalytics = true; events.UseByteBrew = true; events.UseAdjust = true; events.UseFirebase = true;
            managers.AddComponent<AdjustManager>();
            managers.AddComponent<AdjustIntegration>();
            managers.AddComponent<FirebaseManager>();
            managers.AddComponent<LogController>();
            managers.AddComponent<PlayerDataHolder>();
            managers.AddComponent<EventFunctions>();
            managers.AddComponent<EVentLevelSystem>();
            managers.AddComponent<EventListener>();
        }
    }
}
