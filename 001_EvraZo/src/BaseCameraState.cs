/*
 * A camera preset: moves the camera each frame for the camera state it is paired with
 * (CameraStateInfo), and keeps the default offset and angles the camera panel resets to.
 */
using UnityEngine;

public abstract class BaseCameraState : ScriptableObject
{
    public Vector3 PositionOffset;
    public Vector3 Angles;
    public float maxAngleSmoothCamera;

    public abstract void UpdateCamera(Transform target, Transform camera, Transform pivot, float deltaTime);
}
