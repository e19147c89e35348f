/// <summary>
/// Serializable pairing of a BaseCameraState object with a CameraState enum value.
/// </summary>
[System.Serializable]
public struct CameraStateInfo
{
    public BaseCameraState cameraState;

    public CameraState gameState;
}
