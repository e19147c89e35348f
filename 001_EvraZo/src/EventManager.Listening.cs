using UnityEngine.Events;

// Listening by the names some callers use: the game's events go through GameEventManager.
public partial class EventManager
{
    public static void StartListening(EventTypes type, UnityAction<object> action)
    {
        GameEventManager.Instance.Subscribe(type, action);
    }

    public static void StopListening(EventTypes type, UnityAction<object> action)
    {
        GameEventManager.Instance.UnSubscribe(type, action);
    }
}
