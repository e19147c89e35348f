/*
 * Camera preset that turns the camera toward the target and then places it 8.5 units back from the
 * target, opposite its new facing.
 */
using UnityEngine;
using KnifeSlice.BaseSystems.PlayerSystem;

[System.Serializable,
CreateAssetMenu(fileName = "Follow Rotation", menuName = "Utilities/Camera/Follow Camera Rotation")]
public class FollowCameraRotation : BaseCameraState
{
    [SerializeField] [Range(.1f, 20f)] private float followSpeed = 2f;
    [SerializeField] [Range(.1f, 30f)] private float lookSpeed = 30f;

    public override void UpdateCamera(Transform target, Transform camera, Transform pivot, float deltaTime)
    {
        // The target must carry a Player component. While its tryingOnDebugModel flag is set, the
        // camera is left untouched.
        if (target.GetComponent<Player>().tryingOnDebugModel) return;
        Quaternion lookRotation = Quaternion.LookRotation(target.position - camera.position);
        camera.rotation = Quaternion.Lerp(camera.rotation, lookRotation, (lookSpeed * 30) * deltaTime);

        // This reads the rotation set just above, so the turn must come first for the offset to
        // trail the new facing.
        Vector3 followPos = target.transform.position + (-camera.forward).normalized * 8.5f;
        camera.position = Vector3.Lerp(camera.position, followPos, (followSpeed * 100f) * deltaTime);
    }
}
