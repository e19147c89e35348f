using UnityEngine.Events;

[System.Serializable]
public class ObjectEvent : UnityEvent<object>
{
    public string AdditionalInfo;
}
