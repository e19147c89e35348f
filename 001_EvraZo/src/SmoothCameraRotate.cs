/*
 * Camera preset that damps the camera's yaw toward the target's yaw and its height toward the
 * target's height plus an offset. It then places the camera distance units from the target along
 * the damped, clamped heading and eases its rotation to face the target.
 */
using System;
using UnityEngine;

[Serializable,
CreateAssetMenu(fileName = "Smooth Camera Rotate", menuName = "Utilities/Camera/Smooth Camera Rotation")]
public class SmoothCameraRotate : BaseCameraState
{
    /// <summary>
    /// Scale applied to the clamped heading when offsetting the camera from the target.
    /// </summary>
    public float distance;
    /// <summary>
    /// Added to the target's y to give the height the camera damps toward.
    /// </summary>
    public float height;
    /// <summary>
    /// Per-second rate for the height lerp; larger values close the gap faster.
    /// </summary>
    public float heightDamping;
    /// <summary>
    /// Per-second rate for the yaw lerp.
    /// </summary>
    public float rotationDamping;

    public override void UpdateCamera(Transform target, Transform camera, Transform pivot, float deltaTime)
    {
        var wantedRotationAngle = target.eulerAngles.y;
        var wantedHeight = target.position.y + height;

        var currentRotationAngle = camera.eulerAngles.y;
        var currentHeight = camera.position.y;

        // Damp the rotation around the y-axis
        currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);

        // Damp the height
        currentHeight = Mathf.Lerp(currentHeight, wantedHeight, heightDamping * Time.deltaTime);

        // Convert the angle into a rotation
        var currentRotation = Quaternion.Euler(0f, currentRotationAngle, 0f);

        // Set the position of the camera on the x-z plane to:
        // distance meters behind the target
        var dir = (currentRotation * Vector3.forward);

        // Limits the x component to at most maxAngleSmoothCamera in size while keeping its sign.
        if (dir.x > 0) dir.x = Mathf.Clamp(dir.x, 0, maxAngleSmoothCamera);
        else dir.x = Mathf.Clamp(dir.x, -maxAngleSmoothCamera, 0);

        dir.y = Mathf.Clamp(dir.y, -distance, -7f);

        // Same sign-keeping limit applied to the z component.
        if (dir.z > 0) dir.z = Mathf.Clamp(dir.z, 0, maxAngleSmoothCamera);
        else dir.z = Mathf.Clamp(dir.z, -maxAngleSmoothCamera, .14f);

        var pos = target.transform.position + dir * distance;

        // The height comes from the damped currentHeight, so the y of dir never reaches the
        // camera.
        camera.position = new Vector3(pos.x, currentHeight, pos.z);

        // Always look at the target
        Quaternion lookRotation = Quaternion.LookRotation(target.position - camera.position);
        // The rotation eases toward the target at a fixed factor of 3 per second, independent of
        // rotationDamping.
        camera.rotation = Quaternion.Lerp(camera.rotation, lookRotation, 3f * Time.deltaTime);
    }
}
