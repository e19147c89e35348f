/*
 * Picks a graphics tier for the device and applies that tier's quality level, URP render scale and
 * shadow setting, all read in Start from RemoteConfigController's config. The tier is the number
 * of comma-separated RAM thresholds the device's memory meets. It is stored in PlayerPrefs on
 * first run and reused afterwards. Shadows are decided by random percentage rolls. SetRenderScale
 * depends on QualitySettingsIos.Instance existing and on the four URP asset references being
 * assigned.
 */
using System;
using DG.Tweening;
using Lofelt.NiceVibrations;
using TMPro;
using UnityEngine;
using UnityEngine.Rendering.Universal;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public class QualitySettingsGeneral : MonoBehaviour
{
    public string AndroidRamValues
    {
        get
        {
            return this._androidRamValues;
        }
        set
        {
            this._androidRamValues = value;
        }
    }

    private void Start()
    {
        // RemoteConfigController.Instance and its RemoteConfigData must be set before this Start
        // runs. The values are copied once, so later config changes do not reach this component.
        this._toggleShadowForAll = RemoteConfigController.Instance.RemoteConfigData.ToggleShadowForAll;
        this._toggleShadowForVeryLowEnd = RemoteConfigController.Instance.RemoteConfigData.ToggleShadowForVeryLowEnd;
        this._toggleShadowForLowEnd = RemoteConfigController.Instance.RemoteConfigData.ToggleShadowForLowEnd;
        this._toggleShadowForNormalLevel = RemoteConfigController.Instance.RemoteConfigData.ToggleShadowForNormalLevel;
        this._toggleShadowForHighEnd = RemoteConfigController.Instance.RemoteConfigData.ToggleShadowForHighEnd;
        this._qualityIndexForVeryLowEnd = RemoteConfigController.Instance.RemoteConfigData.QualityIndexForVeryLowEnd;
        this._qualityIndexForLowEnd = RemoteConfigController.Instance.RemoteConfigData.QualityIndexForLowEnd;
        this._qualityIndexForNormalLevel = RemoteConfigController.Instance.RemoteConfigData.QualityIndexForNormalLevel;
        this._qualityIndexForHighEnd = RemoteConfigController.Instance.RemoteConfigData.QualityIndexForHighEnd;
        this._renderScaleForVeryLowEnd = RemoteConfigController.Instance.RemoteConfigData.RenderScaleForVeryLowEnd;
        this._renderScaleForLowEnd = RemoteConfigController.Instance.RemoteConfigData.RenderScaleForLowEnd;
        this._renderScaleForNormalLevel = RemoteConfigController.Instance.RemoteConfigData.RenderScaleForNormalLevel;
        this._renderScaleForHighEnd = RemoteConfigController.Instance.RemoteConfigData.RenderScaleForHighEnd;
        // These two calls use whatever CurrentDeviceCapability holds from the Inspector. The
        // stored or computed tier is loaded only by SetVariables inside EnableQualityManager,
        // which then applies both calls again with the real tier.
        this.SetQualityIndex();
        this.SetRenderScale();
        // This must be set before EnableQualityManager, which parses it.
        this.AndroidRamValues = RemoteConfigController.Instance.RemoteConfigData.AndroidRamValues;
        this.EnableQualityManager();
    }

    private void SetVariables()
    {
        // A value of -1 means no tier is stored yet. Once saved, the tier never changes on this
        // device, even if AndroidRamValues is later changed remotely.
        int num = PlayerPrefs.GetInt("quality_device_type", -1);
        if (num == -1)
        {
            // The tier is the count of thresholds, in megabytes, that SystemInfo.systemMemorySize
            // reaches. With "2048,3072,6144" and 4096 MB, two are met, giving 2 (NORMAL); with
            // 1024 MB none are met, giving VERY_LOW. Four or more thresholds can give a count past
            // HIGH, which every switch here sends to its default branch and so to normal settings.
            // A null string or a non-integer entry throws before anything is saved.
            num = Array.FindAll(this.AndroidRamValues.Split(','), ram => SystemInfo.systemMemorySize >= int.Parse(ram)).Length;
            PlayerPrefs.SetInt("quality_device_type", num);
        }
        if (num != -1)
        {
            this.CurrentDeviceCapability = (QualitySettingsGeneral.DeviceCapabilities)num;
        }
    }

    private bool HandleShadowsForAll()
    {
        // The integer Random.Range excludes its upper bound, so the roll is 0 to 100 and a
        // percentage p passes when the roll is below p. So 0 never passes, 100 passes 100 times in
        // 101, and 101 or more always passes. The four tier shadow setters below use the same
        // rule.
        return this._toggleShadowForAll > Random.Range(0, 101);
    }

    public void SetShadowsForVeryLowEnd()
    {
        this._isShadowsOn = (this._toggleShadowForVeryLowEnd > Random.Range(0, 101));
    }

    public void SetShadowsForLowEnd()
    {
        this._isShadowsOn = (this._toggleShadowForLowEnd > Random.Range(0, 101));
    }

    public void SetShadowForNormalLevel()
    {
        this._isShadowsOn = (this._toggleShadowForNormalLevel > Random.Range(0, 101));
    }

    public void SetShadowForHighEnd()
    {
        this._isShadowsOn = (this._toggleShadowForHighEnd > Random.Range(0, 101));
    }

    /// <summary>
    /// These setters only record a value in _qualityIndex; SetQualityIndex picks the per-tier
    /// fields directly by CurrentDeviceCapability.
    /// </summary>
    public void SetQualityIndexForVeryLowEnd()
    {
        this._qualityIndex = this._qualityIndexForVeryLowEnd;
    }

    public void SetQualityIndexForLowEnd()
    {
        this._qualityIndex = this._qualityIndexForLowEnd;
    }

    public void SetQualityIndexForNormalLevel()
    {
        this._qualityIndex = this._qualityIndexForNormalLevel;
    }

    public void SetQualityIndexForHighEnd()
    {
        this._qualityIndex = this._qualityIndexForHighEnd;
    }

    public void SetQualityIndex()
    {
        switch (this.CurrentDeviceCapability)
        {
            case QualitySettingsGeneral.DeviceCapabilities.VERY_LOW:
                QualitySettings.SetQualityLevel(this._qualityIndexForVeryLowEnd);
                return;
            case QualitySettingsGeneral.DeviceCapabilities.LOW:
                QualitySettings.SetQualityLevel(this._qualityIndexForLowEnd);
                return;
            case QualitySettingsGeneral.DeviceCapabilities.NORMAL:
                QualitySettings.SetQualityLevel(this._qualityIndexForNormalLevel);
                return;
            case QualitySettingsGeneral.DeviceCapabilities.HIGH:
                QualitySettings.SetQualityLevel(this._qualityIndexForHighEnd);
                return;
            default:
                QualitySettings.SetQualityLevel(this._qualityIndexForNormalLevel);
                return;
        }
    }

    private void SetCurrentRenderScaleValue()
    {
        this._currentRenderScaleValue = this._renderScaleForNormalLevel;
    }

    public void SetRenderScaleForVeryLowEnd()
    {
        this._currentRenderScaleValue = this._renderScaleForVeryLowEnd;
    }

    public void SetRenderScaleForLowEnd()
    {
        this._currentRenderScaleValue = this._renderScaleForLowEnd;
    }

    public void SetRenderScaleForNormalLevel()
    {
        this._currentRenderScaleValue = this._renderScaleForNormalLevel;
    }

    public void SetRenderScaleForHighEnd()
    {
        this._currentRenderScaleValue = this._renderScaleForHighEnd;
    }

    /// <summary>
    /// Sets the tier's quality level again, lets QualitySettingsIos adjust the main camera, then
    /// writes the scale onto that tier's URP asset. The asset is shared, so the new scale affects
    /// everything rendering with it, and in the Editor the change stays in the asset after Play
    /// mode ends. Unknown tiers use the medium asset and the normal values.
    /// </summary>
    public void SetRenderScale()
    {
        switch (this.CurrentDeviceCapability)
        {
            case QualitySettingsGeneral.DeviceCapabilities.VERY_LOW:
                QualitySettings.SetQualityLevel(this._qualityIndexForVeryLowEnd);
                QualitySettingsIos.Instance.QualitySettingsOnEnable();
                this.VeryLowUniversalRenderPipelineAsset.renderScale = this._renderScaleForVeryLowEnd;
                return;
            case QualitySettingsGeneral.DeviceCapabilities.LOW:
                QualitySettings.SetQualityLevel(this._qualityIndexForLowEnd);
                QualitySettingsIos.Instance.QualitySettingsOnEnable();
                this.LowUniversalRenderPipelineAsses.renderScale = this._renderScaleForLowEnd;
                return;
            case QualitySettingsGeneral.DeviceCapabilities.NORMAL:
                QualitySettings.SetQualityLevel(this._qualityIndexForNormalLevel);
                QualitySettingsIos.Instance.QualitySettingsOnEnable();
                this.MediumUniversalRenderPipelineAsset.renderScale = this._renderScaleForNormalLevel;
                return;
            case QualitySettingsGeneral.DeviceCapabilities.HIGH:
                QualitySettings.SetQualityLevel(this._qualityIndexForHighEnd);
                QualitySettingsIos.Instance.QualitySettingsOnEnable();
                this.HighUniversalRenderPipelineAsset.renderScale = this._renderScaleForHighEnd;
                return;
            default:
                QualitySettings.SetQualityLevel(this._qualityIndexForNormalLevel);
                QualitySettingsIos.Instance.QualitySettingsOnEnable();
                this.MediumUniversalRenderPipelineAsset.renderScale = this._renderScaleForNormalLevel;
                return;
        }
    }

    public void EnableQualityManager()
    {
        // Without the quality manager, every setter runs in a fixed order, leaving the high-end
        // values in the private fields and _isShadowsOn from the high-end roll. The light is never
        // touched in this branch. What reaches the engine is decided by SetVariables and the last
        // two calls.
        if (!this.QualityManagerAvailable)
        {
            this.SetVariables();
            this.SetShadowsForVeryLowEnd();
            this.SetQualityIndexForVeryLowEnd();
            this.SetCurrentRenderScaleValue();
            this.SetRenderScaleForVeryLowEnd();
            this.SetQualityIndexForLowEnd();
            this.SetRenderScaleForLowEnd();
            this.SetQualityIndexForNormalLevel();
            this.SetRenderScaleForNormalLevel();
            this.SetQualityIndexForHighEnd();
            this.SetRenderScaleForHighEnd();
            this.HandleShadowsForAll();
            this.SetShadowsForLowEnd();
            this.SetShadowForNormalLevel();
            this.SetShadowForHighEnd();
            this.SetQualityIndex();
            this.SetRenderScale();
            return;
        }
        this.SetVariables();
        // With the manager, shadows need two independent rolls: the global percentage, then the
        // tier's. With values of 50 and 80, shadows stay on about (50/101) × (80/101) of calls,
        // roughly 39 percent. Failing either roll turns the directional light's shadows off;
        // passing both leaves the light as set in the scene.
        this._isShadowsOn = this.HandleShadowsForAll();
        if (this._isShadowsOn)
        {
            switch (this.CurrentDeviceCapability)
            {
                case QualitySettingsGeneral.DeviceCapabilities.VERY_LOW:
                    this.SetShadowsForVeryLowEnd();
                    break;
                case QualitySettingsGeneral.DeviceCapabilities.LOW:
                    this.SetShadowsForLowEnd();
                    break;
                case QualitySettingsGeneral.DeviceCapabilities.NORMAL:
                    this.SetShadowForNormalLevel();
                    break;
                case QualitySettingsGeneral.DeviceCapabilities.HIGH:
                    this.SetShadowForHighEnd();
                    break;
                default:
                    this.SetShadowForNormalLevel();
                    break;
            }
            if (!this._isShadowsOn)
            {
                this.directionalLight.shadows = LightShadows.None;
            }
        }
        else
        {
            this.directionalLight.shadows = LightShadows.None;
        }
        // These record the tier's values in the private fields; the two calls after the switch
        // apply the tier to the engine.
        switch (this.CurrentDeviceCapability)
        {
            case QualitySettingsGeneral.DeviceCapabilities.VERY_LOW:
                this.SetQualityIndexForVeryLowEnd();
                this.SetCurrentRenderScaleValue();
                this.SetRenderScaleForVeryLowEnd();
                break;
            case QualitySettingsGeneral.DeviceCapabilities.LOW:
                this.SetQualityIndexForLowEnd();
                this.SetRenderScaleForLowEnd();
                break;
            case QualitySettingsGeneral.DeviceCapabilities.NORMAL:
                this.SetQualityIndexForNormalLevel();
                this.SetRenderScaleForNormalLevel();
                break;
            case QualitySettingsGeneral.DeviceCapabilities.HIGH:
                this.SetQualityIndexForHighEnd();
                this.SetRenderScaleForHighEnd();
                break;
            default:
                this.SetQualityIndexForNormalLevel();
                this.SetRenderScaleForNormalLevel();
                break;
        }
        this.SetQualityIndex();
        this.SetRenderScale();
    }

    /// <summary>
    /// The first instance wins; later ones remain but are not reachable through Instance.
    /// </summary>
    private void Awake()
    {
        if (QualitySettingsGeneral.Instance == null)
        {
            QualitySettingsGeneral.Instance = this;
        }
    }

    public static QualitySettingsGeneral Instance;

    public Light directionalLight;

    private int _qualityIndex;

    private bool _isShadowsOn;

    private int _toggleShadowForAll;

    private int _toggleShadowForVeryLowEnd;

    private int _toggleShadowForLowEnd;

    private int _toggleShadowForNormalLevel;

    private int _toggleShadowForHighEnd;

    private int _qualityIndexForVeryLowEnd;

    private int _qualityIndexForLowEnd;

    private int _qualityIndexForNormalLevel;

    private int _qualityIndexForHighEnd;

    private string _androidRamValues;

    private float _renderScaleForVeryLowEnd;

    private float _renderScaleForLowEnd;

    private float _renderScaleForNormalLevel;

    private float _renderScaleForHighEnd;

    private float _currentRenderScaleValue;

    public UniversalRenderPipelineAsset VeryLowUniversalRenderPipelineAsset;

    public UniversalRenderPipelineAsset LowUniversalRenderPipelineAsses;

    public UniversalRenderPipelineAsset MediumUniversalRenderPipelineAsset;

    public UniversalRenderPipelineAsset HighUniversalRenderPipelineAsset;

    /// <summary>
    /// Chooses between the two paths of EnableQualityManager; only the true path can turn the
    /// light's shadows off.
    /// </summary>
    public bool QualityManagerAvailable;

    /// <summary>
    /// Serialized, so its Inspector value is what Start's first SetQualityIndex and SetRenderScale
    /// calls see.
    /// </summary>
    public QualitySettingsGeneral.DeviceCapabilities CurrentDeviceCapability;

    private bool _isIOS;

    /// <summary>
    /// The underlying values 0 to 3 match the threshold counts that SetVariables stores.
    /// </summary>
    public enum DeviceCapabilities : byte
    {
        VERY_LOW,
        LOW,
        NORMAL,
        HIGH
    }
}
