/*
 * Camera preset that moves the camera toward the target along its heading, taken anew each update.
 * Each step grows with the remaining distance and with followSpeed, and the heading resets once the
 * camera arrives.
 */
using UnityEngine;

[System.Serializable,
CreateAssetMenu(fileName = "Follow Pro", menuName = "Utilities/Camera/Follow Pro")]
public class FollowCameraPro : BaseCameraState
{
    [SerializeField] [Range(.1f, 15f)] private float followSpeed = 2f;
    [SerializeField] [Range(.1f, 30f)] private float lookSpeed = 30f;

    /// <summary>
    /// Heading of the last update. Each update takes the current direction to the target, so a
    /// moving target is not followed along a stale heading.
    /// </summary>
    Vector3 dir = Vector3.zero;

    public override void UpdateCamera(Transform target, Transform camera, Transform pivot, float deltaTime)
    {
        // Head for where the target is now
        dir = target.position - camera.position;

        // Calculate the distance to traverse
        Vector3 deltaTraverse = ((followSpeed * (target.position - camera.position).magnitude) * deltaTime) * dir.normalized;

        // Traverse if need be
        Vector3 fixedTraverse = new Vector3(target.position.x - camera.position.x, target.position.y - camera.position.y, target.position.z - camera.position.z);
        // The step never overshoots. When it is longer than the remaining gap, the camera lands
        // exactly on the target, which then falls under the 0.1 reset below.
        camera.position = (deltaTraverse.magnitude > fixedTraverse.magnitude) ? camera.position + fixedTraverse : camera.position + deltaTraverse;

        // Once within threshold, start heading
        if (Vector3.Distance(target.position, camera.position) < .1f) dir = Vector3.zero;
    }
}
