using DG.Tweening;
using EvraZo.GameStatesFactory;
using UnityEngine;

public class CameraManager : GameStateDependency
{
    public enum CameraTypes : byte
    {
        FREE_CAMERA = 0,
        TARGET_CAMERA = 1
    }

    public delegate void StateChange(CameraState cameraState);

    private static CameraManager instance;
    [SerializeField] private CameraState _cameraState;

    public static StateChange OnCameraStateChange;
    public GameObject FreeCamera;
    public GameObject TargetCamera;
    public CameraSettings CameraSettings;
    private Camera mainCamera;
    private int _previousTouchCount;
    public CameraTypes CameraType;

    CameraParentController _freeCameraScript;

    public static CameraManager Instance { get { return instance; } }

    public CameraState CameraState { get { return _cameraState; } set { _cameraState = value; } }

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {

    }

    public void CameraInput(TouchPhase touchPhase, Vector3 mousePosition, bool zoomInput = false)
    {
    }

    #region //STATE CHANGE METHODS
    public override void OnStateChangeMainMenuCallback()
    {
    }

    public override void OnStateChangePlayingCallback()
    {
    }

    public override void OnStateChangeFinalMomentumCallback()
    {
    }

    public override void OnStateChangeLevelCompleteCallback()
    {
    }

    public override void OnStateChangeLevelFailCallback()
    {
    }
    #endregion //-STATE CHANGE METHODS

    public void ActivateDeactivateCamera(CameraTypes camType)
    {
        switch (camType)
        {
            case CameraTypes.FREE_CAMERA:
                mainCamera.transform.parent.transform.parent.gameObject.SetActive(true);
                mainCamera.transform.parent.transform.parent = FreeCamera.transform;
                FreeCamera.gameObject.SetActive(true);
                TargetCamera.gameObject.SetActive(false);
                break;
            case CameraTypes.TARGET_CAMERA:
                mainCamera.transform.parent.transform.parent.gameObject.SetActive(true);
                mainCamera.transform.parent.transform.parent = TargetCamera.transform;
                FreeCamera.gameObject.SetActive(false);
                TargetCamera.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    public Camera GetMainCamera()
    {
        return mainCamera;
    }
}
