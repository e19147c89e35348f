/*
 * A debug panel's slider bound to one value: the value is shown beside the slider as it moves, and
 * the panel sets it without raising the slider's change.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class SliderBinder : MonoBehaviour
{
    public Slider Slider;
    public TextMeshProUGUI ValueText;

    private void Awake()
    {
        Slider.onValueChanged.AddListener(ShowValue);
    }

    public void SetValue(float value)
    {
        Slider.SetValueWithoutNotify(value);
        ShowValue(Slider.value);
    }

    private void ShowValue(float value)
    {
        ValueText.text = value.ToString();
    }
}
