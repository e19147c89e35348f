/*
 * Camera preset that lerps the camera toward the target only along the axes chosen in a flags
 * mask, leaving the other coordinates where they are.
 */
using UnityEngine;
using static UnityEngine.Quaternion;
using static UnityEngine.Vector3;

[System.Serializable,
CreateAssetMenu(fileName = "Follow Camera Pro Axis", menuName = "Utilities/Camera/Follow Camera Pro Axis")]
public class FollowCameraProAxis : BaseCameraState
{

    public AxisMask _axis = AxisMask.X | AxisMask.Y | AxisMask.Z;
    [Range(.1f, 5f)] public float followSpeed = 2f;
    [Range(.1f, 30f)] public float lookSpeed = 30f;

    public override void UpdateCamera(Transform target, Transform camera, Transform pivot, float deltaTime)
    {
        // Each masked axis takes the target's coordinate and each unmasked one keeps the camera's,
        // so with mask X|Z the camera's height stays put.
        Vector3 maskedTarget = new Vector3((_axis & AxisMask.X) != 0 ? target.position.x : camera.position.x, 
                                       (_axis & AxisMask.Y) != 0 ? target.position.y : camera.position.y, 
                                       (_axis & AxisMask.Z) != 0 ? target.position.z : camera.position.z);

        // With the default speed 2 and deltaTime 0.016 the factor is 3.2, which Lerp clamps to 1,
        // so the camera snaps onto the point.
        camera.position = Vector3.Lerp(camera.position, maskedTarget, (followSpeed * 100) * deltaTime);
    }

    [System.Flags]
    public enum AxisMask
    {
        X = (1 << 0),
        Y = (1 << 1),
        Z = (1 << 2)

    }
}
