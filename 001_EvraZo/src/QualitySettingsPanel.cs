/*
 * Graphics tuning panel that pairs anti-aliasing, render scale and frame-rate SliderBinder
 * references with private cached values, float change handlers and a reset handler.
 */
using UnityEngine;

public class QualitySettingsPanel : MonoBehaviour
{
    public SliderBinder AntiAlising;
    public SliderBinder RenderScale;
    public SliderBinder FPS;

    private int _antiAlising;
    private float _renderScale;
    private int _fps;
    private void OnEnable() { }
    public void OnAntiAlisingChange(float value) { }
    public void OnRenderScaleChange(float value) { }
    public void OnFPSChange(float value) { }
    public void OnResetButtonClicked() { }
}
