// Part of the TextMesh Pro stand-in: the input field, which keeps its text; the start's typing sets
// it and raises its change and end-of-edit events.
using UnityEngine.Events;
using UnityEngine.UI;

namespace TMPro
{
    public partial class TMP_InputField : Selectable
    {
        public class OnChangeEvent : UnityEvent<string> { }
        public class SubmitEvent : UnityEvent<string> { }
        public string text = "";
        public OnChangeEvent onValueChanged = new OnChangeEvent();
        public SubmitEvent onEndEdit = new SubmitEvent();
    }
}
