/*
 * Moves its object each physics step toward a target plus an offset, raising it by a clamped zoom
 * amount and sliding it along x and z by a separate zoom shift, so the camera trails smoothly.
 * Callers set the zoom limits first, then change zoom by clamped steps or by direct pinch values.
 * The two snap methods place and rotate the camera at once instead of easing it.
 */
using UnityEngine;

[ExecuteAlways]
public class CameraFollow : MonoBehaviour
{
    public Transform Target;
    public Vector3 PositionOffset;
    private float _zoomMinValue;
    [SerializeField] private float _zoomOutOffsetCurrent;
    public float ZoomOutCurrentValue;
    private float _zoomMaxValue;
    public bool IsAtTheZoomOutMapView;
    public Vector3 Angles;
    public float Speed;
    [SerializeField] private float _currentSpeed;
    private bool _isFirstPinch;

    public float ZoomOutOffsetCurrent { get => _zoomOutOffsetCurrent; }
    public float ZoomMaxValue { get => _zoomMaxValue; }
    public bool IsFirstPinch { get => _isFirstPinch; set => _isFirstPinch = value; }

    private void FixedUpdate()
    {
        Vector3 TargetPosition = Target.position + PositionOffset;
        // x and z both get ZoomOutCurrentValue added, so a shift of 2 moves the goal 2 units along
        // each axis, while y rises by the zoom offset instead.
        TargetPosition.x = Target.position.x + PositionOffset.x + ZoomOutCurrentValue;
        TargetPosition.y += _zoomOutOffsetCurrent;
        TargetPosition.z = Target.position.z + PositionOffset.z + ZoomOutCurrentValue;
        // Inside FixedUpdate Time.deltaTime is the fixed step, so with a step of 0.02 and Speed 5
        // the camera closes 10% of the remaining gap each step.
        transform.position = Vector3.Lerp(
            transform.position,
            TargetPosition,
            Time.deltaTime * Speed);
    }

    public void SetOffsetAndAngle()
    {
        Vector3 TargetPosition = Target.position + PositionOffset;
        TargetPosition.x = _zoomOutOffsetCurrent;
        TargetPosition.y = 0;
        TargetPosition.z -= _zoomOutOffsetCurrent;

        transform.position = TargetPosition;
        transform.eulerAngles = Angles;
    }

    public void SetCameraZoomMinValue(float value)
    {
        _zoomMinValue = value;
    }

    public void SetCameraZoomMaxValue(float value)
    {
        _zoomMaxValue = value;
    }

    public void Zoom(float value)
    {
        // Both limits stay 0 until their setters run, so before that every call pins the offset at
        // 0.
        _zoomOutOffsetCurrent = Mathf.Clamp(_zoomOutOffsetCurrent + value, _zoomMinValue, _zoomMaxValue);
    }

    public void ZoomPinch(float value)
    {
        _zoomOutOffsetCurrent = value;
    }

    public void ZoomOutToMapView()
    {
        IsAtTheZoomOutMapView = true;
    }

    public void SetOffsetAndAngleFromEditor()
    {
        Vector3 TargetPosition = Target.position + PositionOffset;
        TargetPosition.x = _zoomOutOffsetCurrent;
        TargetPosition.y = _zoomOutOffsetCurrent;
        TargetPosition.z = _zoomOutOffsetCurrent;

        transform.position = TargetPosition;
        transform.eulerAngles = Angles;
    }
}
