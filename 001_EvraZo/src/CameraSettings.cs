/*
 * Camera tuning panel that keeps one SliderBinder per position and rotation axis and gives each
 * axis its own float handler: position moves the follow offset, rotation turns the camera. Reset
 * goes back to the default camera state's offset and angles.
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

    public void OnEnable()
    {
        SetCameraValues();
    }

    public void SetCameraValues()
    {
        CameraPosX.SetValue(CameraFollow.PositionOffset.x);
        CameraPosY.SetValue(CameraFollow.PositionOffset.y);
        CameraPosZ.SetValue(CameraFollow.PositionOffset.z);
        CameraRotX.SetValue(CameraFollow.Angles.x);
        CameraRotY.SetValue(CameraFollow.Angles.y);
        CameraRotZ.SetValue(CameraFollow.Angles.z);
    }

    public void ResetCameraSettings()
    {
        CameraFollow.PositionOffset = DefaultCameraState.PositionOffset;
        CameraFollow.Angles = DefaultCameraState.Angles;
        CameraFollow.transform.eulerAngles = CameraFollow.Angles;
        SetCameraValues();
    }
    /// <summary>
    /// Each per-axis handler takes a float, the value type a Unity UI slider passes to its change
    /// callback.
    /// </summary>
    public void OnCameraPosXUpdate(float value)
    {
        CameraFollow.PositionOffset.x = value;
    }
    public void OnCameraPosYUpdate(float value)
    {
        CameraFollow.PositionOffset.y = value;
    }
    public void OnCameraPosZUpdate(float value)
    {
        CameraFollow.PositionOffset.z = value;
    }
    public void OnCameraRotXUpdate(float value)
    {
        CameraFollow.Angles.x = value;
        CameraFollow.transform.eulerAngles = CameraFollow.Angles;
    }
    public void OnCameraRotYUpdate(float value)
    {
        CameraFollow.Angles.y = value;
        CameraFollow.transform.eulerAngles = CameraFollow.Angles;
    }
    public void OnCameraRotZUpdate(float value)
    {
        CameraFollow.Angles.z = value;
        CameraFollow.transform.eulerAngles = CameraFollow.Angles;
    }
}
