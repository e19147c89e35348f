/*
 * Camera preset that pulls the camera's position toward the target each update by a lerp whose
 * factor scales with followSpeed and frame time.
 */
using UnityEngine;
using System;

[Serializable,
CreateAssetMenu(fileName = "Follow", menuName = "Utilities/Camera/Follow")]
public class FollowCamera : BaseCameraState
{
    [SerializeField] [Range(.1f,5f)] private float followSpeed = 2f;
    [SerializeField] [Range(.1f, 30f)] private float lookSpeed = 30f;

    public override void UpdateCamera(Transform target, Transform camera, Transform pivot, float deltaTime)
    {
        // With followSpeed 2 and deltaTime 0.016 the factor is 0.96, so nearly the whole gap
        // closes each frame.
        camera.position = Vector3.Lerp(camera.position, target.position, (followSpeed * 30f) * deltaTime);
    }
}
