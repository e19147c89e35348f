/*
 * Moves the main camera between a free rig and a target rig, routes touches to the free rig, and
 * keeps a camera state that follows the game state. Awake publishes the singleton. Start caches
 * Camera.main and the CameraParentController, then attaches the camera's grandparent to the rig
 * chosen by CameraType. Each frame Update feeds the first touch to CameraInput, and LateUpdate,
 * only for the target camera, asks the CameraStateInfo entries matching the current state to move
 * the rig. The GameStateDependency callbacks set _cameraState and announce it through the static
 * OnCameraStateChange.
 */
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

    /// <summary>
    /// Listeners receive the new state after every game-state callback.
    /// </summary>
    public delegate void StateChange(CameraState cameraState);

    private static CameraManager instance;
    [SerializeField] private CameraState _cameraState;

    /// <summary>
    /// Static, so subscribers need no instance; the null-conditional invoke makes having no
    /// listeners harmless.
    /// </summary>
    public static StateChange OnCameraStateChange;
    public GameObject FreeCamera;
    public GameObject TargetCamera;
    public CameraSettings CameraSettings;
    private Camera mainCamera;
    /// <summary>
    /// Touch count from the previous frame, used by CameraInput to treat the frame a second finger
    /// lands as the start of a pinch.
    /// </summary>
    private int _previousTouchCount;
    public CameraTypes CameraType;
    public CameraStateInfo[] CameraStates;
    public Transform CameraTarget;

    CameraParentController _freeCameraScript;

    public static CameraManager Instance { get { return instance; } }

    public CameraState CameraState { get { return _cameraState; } set { _cameraState = value; } }

    private void Awake()
    {
        instance = this;
    }

    void Start()
    {
        // ActivateDeactivateCamera reads mainCamera, so Camera.main must be cached before it is
        // called.
        base.Start();
        mainCamera = Camera.main;
        // CameraInput calls this controller for every touch, so the scene is expected to contain
        // one.
        _freeCameraScript = FindObjectOfType<CameraParentController>();
        ActivateDeactivateCamera(CameraType);
    }

    private void Update()
    {
        if (Input.touchCount > 0)
            CameraInput(Input.GetTouch(0).phase, Input.mousePosition, Input.GetTouch(0).phase == TouchPhase.Stationary);
        // Stored after the input call so the next frame compares against this frame's count.
        _previousTouchCount = Input.touchCount;
    }

    private void LateUpdate()
    {
        if (CameraType != CameraTypes.TARGET_CAMERA) return;
        // Every entry whose gameState equals the current state updates the rig, not just the first
        // match.
        foreach (CameraStateInfo info in CameraStates)
            if (info.gameState == _cameraState)
                info.cameraState.UpdateCamera(CameraTarget, TargetCamera.transform, mainCamera.transform.parent, Time.deltaTime);
    }

    /// <summary>
    /// Two fingers pinch-zoom, one finger held still zooms at the screen's edge, and one finger
    /// moving pans the free camera.
    /// </summary>
    public void CameraInput(TouchPhase touchPhase, Vector3 mousePosition, bool zoomInput = false)
    {
        if (Input.touchCount >= 2)
            _freeCameraScript.InputInterpretor(Input.GetTouch(0).position, Input.GetTouch(1).position, _previousTouchCount < 2 ? TouchPhase.Began : touchPhase);
        else if (zoomInput)
            _freeCameraScript.ZoomFull(mousePosition);
        else if (touchPhase == TouchPhase.Began || touchPhase == TouchPhase.Moved)
            _freeCameraScript.MoveWithTouch(touchPhase);
    }

    #region //STATE CHANGE METHODS
    public override void OnStateChangeMainMenuCallback()
    {
        _cameraState = CameraState.MainMenu;
        OnCameraStateChange?.Invoke(_cameraState);
    }

    public override void OnStateChangePlayingCallback()
    {
        _cameraState = CameraState.Running;
        OnCameraStateChange?.Invoke(_cameraState);
    }

    public override void OnStateChangeFinalMomentumCallback()
    {
        _cameraState = CameraState.FinalMomentum;
        OnCameraStateChange?.Invoke(_cameraState);
    }

    public override void OnStateChangeLevelCompleteCallback()
    {
        _cameraState = CameraState.Complete;
        OnCameraStateChange?.Invoke(_cameraState);
    }

    public override void OnStateChangeLevelFailCallback()
    {
        _cameraState = CameraState.Fail;
        OnCameraStateChange?.Invoke(_cameraState);
    }
    #endregion //-STATE CHANGE METHODS

    public void ActivateDeactivateCamera(CameraTypes camType)
    {
        switch (camType)
        {
            case CameraTypes.FREE_CAMERA:
                // The camera's grandparent is what moves: it is activated and re-parented under
                // the chosen rig, which is then enabled while the other rig is disabled.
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
