/*
 * A slider of a debug panel with the label that shows its value. The panel sets the value it
 * starts from; the slider's onValueChanged reaches the panel's handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class SliderBinder : MonoBehaviour
{
    public Slider Slider;
    public Text ValueText;

    private void OnEnable()
    {
        Slider.onValueChanged.AddListener(ShowValue);
        ShowValue(Slider.value);
    }

    private void OnDisable()
    {
        Slider.onValueChanged.RemoveListener(ShowValue);
    }

    public void SetValue(float value)
    {
        Slider.value = value;
        ShowValue(Slider.value);
    }

    private void ShowValue(float value)
    {
        ValueText.text = value.ToString("0.##");
    }
}
