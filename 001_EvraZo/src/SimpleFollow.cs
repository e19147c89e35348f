/*
 * Camera preset that lerps the camera's position straight onto the target's position each update.
 */
using UnityEngine;

[System.Serializable,
CreateAssetMenu(fileName = "Simple Follow", menuName = "Utilities/Camera/Simple Follow")]
public class SimpleFollow : BaseCameraState
{

    [Range(.1f, 5f)] public float followSpeed = 2f;
    [Range(.1f, 30f)] public float lookSpeed = 30f;

    public override void UpdateCamera(Transform target, Transform camera, Transform pivot, float deltaTime)
    {
        // With followSpeed 2, any frame time of 0.005 or more gives a factor of at least 1, so the
        // camera snaps.
        camera.position = Vector3.Lerp(camera.position, target.position, (followSpeed * 100f) * deltaTime);
    }
}
