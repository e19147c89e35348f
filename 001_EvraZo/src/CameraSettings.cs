/*
 * Camera tuning panel that keeps one SliderBinder per position and rotation axis and gives each
 * axis its own float handler.
 */
using UnityEngine;

public class CameraSettings : MonoBehaviour
{
    public SliderBinder CameraPosX;
    public SliderBinder CameraPosY;
    public SliderBinder CameraPosZ;
    public SliderBinder CameraRotX;
    public SliderBinder CameraRotY;
    public SliderBinder CameraRotZ;

    public BaseCameraState DefaultCameraState;
    public CameraFollow CameraFollow;

    public void OnEnable() { }
    public void SetCameraValues() { }
    public void ResetCameraSettings() { }
    /// <summary>
    /// Each per-axis handler takes a float, the value type a Unity UI slider passes to its change
    /// callback.
    /// </summary>
    public void OnCameraPosXUpdate(float value) { }
    public void OnCameraPosYUpdate(float value) { }
    public void OnCameraPosZUpdate(float value) { }
    public void OnCameraRotXUpdate(float value) { }
    public void OnCameraRotYUpdate(float value) { }
    public void OnCameraRotZUpdate(float value) { }
}
