/*
 * Graphics tuning panel that pairs anti-aliasing, render scale and frame-rate SliderBinder
 * references with private cached values, float change handlers and a reset handler. It opens on
 * the values in effect; QualityData keeps the values chosen.
 */
using EvraZo.SaveLoadManager;
using UnityEngine;
using UnityEngine.Rendering.Universal;

public class QualitySettingsPanel : MonoBehaviour
{
    public SliderBinder AntiAlising;
    public SliderBinder RenderScale;
    public SliderBinder FPS;

    private int _antiAlising;
    private float _renderScale;
    private int _fps;
    private void OnEnable()
    {
        _antiAlising = QualitySettings.antiAliasing;
        _renderScale = CurrentRenderPipelineAsset().renderScale;
        _fps = Application.targetFrameRate;
        AntiAlising.SetValue(_antiAlising);
        RenderScale.SetValue(_renderScale);
        FPS.SetValue(_fps);
    }
    public void OnAntiAlisingChange(float value)
    {
        _antiAlising = (int)value;
        QualitySettings.antiAliasing = _antiAlising;
        GlobalVariables.GameData.QualityData.AntiAlising = _antiAlising;
        new DataManagerFacade().Save(GlobalVariables.GameData);
    }
    public void OnRenderScaleChange(float value)
    {
        _renderScale = value;
        CurrentRenderPipelineAsset().renderScale = _renderScale;
        GlobalVariables.GameData.QualityData.RenderScale = _renderScale;
        new DataManagerFacade().Save(GlobalVariables.GameData);
    }
    // The render pipeline asset of the device's tier, whose render scale is in effect.
    private UniversalRenderPipelineAsset CurrentRenderPipelineAsset()
    {
        QualitySettingsGeneral general = QualitySettingsGeneral.Instance;
        return new[] { general.VeryLowUniversalRenderPipelineAsset, general.LowUniversalRenderPipelineAsses, general.MediumUniversalRenderPipelineAsset, general.HighUniversalRenderPipelineAsset }[(int)general.CurrentDeviceCapability];
    }
    public void OnFPSChange(float value)
    {
        _fps = (int)value;
        Application.targetFrameRate = _fps;
        GlobalVariables.GameData.QualityData.FPS = _fps;
        new DataManagerFacade().Save(GlobalVariables.GameData);
    }
    public void OnResetButtonClicked()
    {
        QualityData defaults = new QualityData();
        AntiAlising.SetValue(defaults.AntiAlising);
        RenderScale.SetValue(defaults.RenderScale);
        FPS.SetValue(defaults.FPS);
    }
}
