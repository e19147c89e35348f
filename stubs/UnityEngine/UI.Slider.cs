// Part of the Unity engine stand-in: the UI Slider, whose value stays between its limits and
// reports each change to its onValueChanged listeners.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public partial class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float> { }
        public float minValue = 0f;
        public float maxValue = 1f;
        public bool wholeNumbers;
        [SerializeField] private float m_Value;
        public SliderEvent onValueChanged = new SliderEvent();

        public float value
        {
            get { return m_Value; }
            set
            {
                float v = Mathf.Clamp(value, minValue, maxValue);
                if (wholeNumbers) v = Mathf.RoundToInt(v);
                if (v == m_Value) return;
                m_Value = v;
                onValueChanged.Invoke(v);
            }
        }
    }
}
