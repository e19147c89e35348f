/*
 * Turns touch and pointer input into camera movement by shifting this parent object and forwarding
 * zoom requests to a CameraFollow, which trails its target with the zoom applied. Single-touch
 * drags move the parent, which is then clamped to the bounds given to SetMoveBoundry. Two-finger
 * input goes through InputInterpretor, where a first-pinch flag raised by
 * ResetThePreviousTouchesDistance makes the next call skip zooming.
 */
using EvraZo.GameStatesFactory;
using UnityEngine;
using UnityEngine.EventSystems;

public class CameraParentController : GameStateDependency
{
    [SerializeField] private CameraFollow _cameraFollow;

    public float CameraMoveFactor;
    private Vector2 _currentTouchPosition;
    private Vector2 _prevTouchPosition;
    private Vector2 _positionDifferenceTouch;
    private Vector3 _positionDifferenceTransform;
    [SerializeField] private float _moveFactor;
    /// <summary>
    /// The x pair limits world x and the y pair limits world z, since the parent only moves on the
    /// ground plane.
    /// </summary>
    private float _xMin, _xMax;
    private float _yMin, _yMax;

    public float MoveFactor { get => _moveFactor; }

    private float _prevTouchesDistance;
    private float _currentTouchesDistance;
    private float _pinchResultvalue;
    private float _pinchFactor;

    public LayerMask LayerMask;
    public bool IsSettingsPanelEnable;

    private Vector3 _cameraForwardDirection;
    [SerializeField] private bool _isDebugLogEnabled;

    private void Start()
    {
        base.Start();
        SetCameraMoveFactor();
    }

    private bool IsPointerOverUIElement()
    {
        return EventSystem.current.IsPointerOverGameObject();
    }

    private void printDbg(string message)
    {
        if (_isDebugLogEnabled)
            Debug.Log(message);
    }

    #region Zoom
    /// <summary>
    /// Zooms while the pointer is held near the top or bottom screen edge, by one unit per call,
    /// and shifts the follow offset along the camera's ground-plane facing at the same time.
    /// </summary>
    public void ZoomFull(Vector3 mousePosition)
    {
        // Over UI, Zoom(0) only re-clamps the current offset to the limits, and nothing moves.
        if (IsPointerOverUIElement())
        {
            _cameraFollow.Zoom(0);
            return;
        }

        int scrollDir = 0;

        // With a screen height of 1000, y below 150 gives -1, y above 850 gives 1, and the middle
        // band gives 0, so the zoom stays put.
        if (mousePosition.y < Screen.height * 0.15f)
        {
            scrollDir = -1;
        }
        else if (mousePosition.y > Screen.height * 0.85f)
        {
            scrollDir = 1;
        }

        Vector3 moveTowards = _cameraFollow.transform.forward;
        // Flattening the forward vector onto the ground and normalizing it keeps the shift per
        // zoom unit independent of the camera's tilt; only its x part is used.
        moveTowards = Vector3.ProjectOnPlane(moveTowards, Vector3.up);
        moveTowards.Normalize();

        // This shift has no limit, while Zoom clamps the height offset; a camera facing along +x
        // with scrollDir 1 adds 1 here.
        _cameraFollow.ZoomOutCurrentValue += moveTowards.x * scrollDir;

        _cameraFollow.Zoom(scrollDir);
    }

    public void ZoomOutFull()
    {
        _cameraFollow.Zoom(-2f);
    }

    public void ZoomInFull()
    {
        _cameraFollow.Zoom(2f);
    }

    /// <summary>
    /// The value is an absolute zoom offset, clamped from 0 up to the follow's maximum, because
    /// ZoomPinch applies it without clamping.
    /// </summary>
    public void ZoomOutPartial(float value)
    {
        _cameraFollow.ZoomPinch(Mathf.Clamp(value, 0, _cameraFollow.ZoomMaxValue));
    }

    public void ZoomOutToMapView()
    {
        _cameraFollow.ZoomOutToMapView();
    }
    #endregion

    /// <summary>
    /// Moves the parent by the drag of the first touch. For Ended it also reads touch index 1, so a
    /// second touch is expected to be present then.
    /// </summary>
    public void MoveWithTouch(TouchPhase touchPhase)
    {
        var input = Input.GetTouch(0);
        _cameraForwardDirection = _cameraFollow.transform.forward;

        if (touchPhase == TouchPhase.Began)
        {
            // The start point is stored only at Began, so each Moved call measures the drag from
            // where the touch started, not from the last frame.
            _prevTouchPosition = new Vector2(input.position.x, input.position.y);
        }

        _currentTouchPosition = input.position;

        // This uses integer division: on a 1080x1920 screen it rejects touches with x below 810 or
        // y below 600, so only the right quarter above the lower band drives movement. Rejected
        // touches also skip the bound check.
        if (_currentTouchPosition.x < (3 * Screen.width / 4) || _currentTouchPosition.y < (5 * Screen.height / 16))
            return;

        if (touchPhase == TouchPhase.Moved || touchPhase == TouchPhase.Began)
        {
            _positionDifferenceTouch = _currentTouchPosition - _prevTouchPosition;

            Vector3 axis;
            var val = _positionDifferenceTouch.y * CameraMoveFactor;
            printDbg("val " + val);

            // The sign of the vertical drag picks one of two opposite axes; the axis sets only the
            // direction, because the move below uses absolute distances.
            if (_positionDifferenceTouch.y < 0)
            {
                axis = new Vector3(
                       _cameraFollow.transform.right.x - _cameraForwardDirection.x,
                       0,
                       _cameraFollow.transform.right.z - _cameraForwardDirection.z);
            }
            else
            {
                axis = new Vector3(
                       _cameraForwardDirection.x - _cameraFollow.transform.right.x,
                       0,
                       _cameraForwardDirection.z - _cameraFollow.transform.right.z);
            }

            _positionDifferenceTransform = new Vector3(
                _positionDifferenceTouch.x * CameraMoveFactor,
                0,
                (_positionDifferenceTouch.y * CameraMoveFactor));

            Debug.DrawRay(transform.position, axis, Color.red);

            printDbg("start X : " + transform.position.x + " start Z : " + transform.position.z + "  X : " + (transform.position.x + _positionDifferenceTransform.x) + " Z : " + (transform.position.z + _positionDifferenceTransform.z));


            // For example, a drag of (10, -4) with factor 30 gives (300, 0, -120); x then changes
            // by 300 times axis.z and z by 120 times axis.x.
            transform.position = new Vector3(
                transform.position.x + (_positionDifferenceTransform.x > 0 ? _positionDifferenceTransform.x : -_positionDifferenceTransform.x) * axis.z,
                transform.position.y,
                transform.position.z + ((_positionDifferenceTransform.z > 0 ? _positionDifferenceTransform.z : -_positionDifferenceTransform.z) * axis.x));
        }
        if (touchPhase == TouchPhase.Ended)
        {
            // Ended measures the first touch against the second one rather than against the stored
            // start point.
            var input2 = Input.GetTouch(1);
            
            if (_currentTouchPosition.x < (3 * Screen.width / 4) || _currentTouchPosition.y < (5 * Screen.height / 16))
                return;

            _positionDifferenceTouch = new Vector2(input.position.x - input2.position.x, input.position.y - input2.position.y);

            Vector3 axis;

            var val = _positionDifferenceTouch.y * CameraMoveFactor;
            printDbg("val else " + val);

            if (_positionDifferenceTouch.y < 0)
            {
                axis = new Vector3(
                       _cameraFollow.transform.right.x - _cameraForwardDirection.x,
                       0,
                       _cameraFollow.transform.right.z - _cameraForwardDirection.z);
            }
            else
            {
                axis = new Vector3(
                        _cameraForwardDirection.x - _cameraFollow.transform.right.x,
                       0,
                       _cameraForwardDirection.z - _cameraFollow.transform.right.z);
            }

            // Each touch component is crossed with the other axis component, so horizontal
            // separation moves x by axis.z and vertical separation moves z by axis.x, and the
            // signs are kept, unlike in the drag branch.
            axis = new Vector3(
                _positionDifferenceTouch.x * axis.z,
                0,
                _positionDifferenceTouch.y * axis.x);

            _positionDifferenceTransform = axis * CameraMoveFactor;

            transform.position += _positionDifferenceTransform;
        }

        // Runs after either branch, so the parent never ends a completed step outside the set
        // bounds.
        CheckMoveBoundry();
    }

    private void SetCameraMoveFactor()
    {
        // Sets 30 world units per pixel of drag at Start, which overrides any value set in the
        // inspector; spreading the fingers 50 pixels zooms in by one unit.
        CameraMoveFactor = 30;
        _pinchFactor = -0.02f;
    }

    public void SetMoveBoundry(float xMin, float xMax, float yMin, float yMax)
    {
        _xMin = xMin;
        _xMax = xMax;

        _yMin = yMin;
        _yMax = yMax;
    }

    /// <summary>
    /// Clamps each axis separately: with bounds of -10 to 10, an x of 14 becomes 10, and z is left
    /// alone if it is inside. The bounds stay 0 until SetMoveBoundry is called, which holds the
    /// parent at the origin on x and z.
    /// </summary>
    private void CheckMoveBoundry()
    {
        printDbg("XMin : " + _xMin + "   XMax : " + _xMax);
        printDbg("YMin : " + _yMin + "   YMax : " + _yMax);

        if (transform.position.x >= _xMax)
        {
            transform.position = new Vector3(_xMax, transform.position.y, transform.position.z);
        }
        else if (transform.position.x <= _xMin)
        {
            transform.position = new Vector3(_xMin, transform.position.y, transform.position.z);
        }

        if (transform.position.z >= _yMax)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, _yMax);
        }
        else if (transform.position.z <= _yMin)
        {
            transform.position = new Vector3(transform.position.x, transform.position.y, _yMin);
        }
    }
    /// <summary>
    /// Handles pinch zoom: the change in finger distance, scaled by _pinchFactor, is added to the
    /// current zoom offset and clamped through ZoomOutPartial.
    /// </summary>
    public void InputInterpretor(Vector2 firstTouchPosition, Vector2 secondTouchPosition, TouchPhase touchPhase)
    {
        _currentTouchesDistance = Vector2.Distance(firstTouchPosition, secondTouchPosition);

        // The first call after a reset is consumed without zooming, and it leaves
        // _prevTouchesDistance unchanged even if that call is Began.
        if (_cameraFollow.IsFirstPinch)
        {
            _cameraFollow.IsFirstPinch = false;
            return;
        }

        if (_prevTouchesDistance > 0 && touchPhase == TouchPhase.Moved)
        {
            // The difference is taken against the distance of the previous call, so fingers moving
            // from 200 to 260 pixels apart give 60 before scaling once, and nothing while they rest.
            _pinchResultvalue = _currentTouchesDistance - _prevTouchesDistance;
            _prevTouchesDistance = _currentTouchesDistance;

            _pinchResultvalue *= _pinchFactor;

            ZoomOutPartial(_cameraFollow.ZoomOutOffsetCurrent + _pinchResultvalue);

            printDbg(
            "Result Value   " + _pinchResultvalue +
            "     First Finger Position :  X= " + firstTouchPosition.x + "   and" + " Y= " + firstTouchPosition.y +
            "     Second Finger Position : X= " + secondTouchPosition.x + "   and" + " Y= " + secondTouchPosition.y);
        }            

        // The distance is recorded after the zoom check, so a Began call never zooms.
        if (touchPhase == TouchPhase.Began)   
            _prevTouchesDistance = Vector2.Distance(firstTouchPosition, secondTouchPosition);
    }

    /// <summary>
    /// This only raises the first-pinch flag; the stored distance is replaced at the next Began
    /// that is not consumed by that flag.
    /// </summary>
    public void ResetThePreviousTouchesDistance()
    {
        _cameraFollow.IsFirstPinch = true;
    }

    /// <summary>
    /// The game has no map state, so every state is ignored.
    /// </summary>
    public override void OnStateChangeCallback(GameStateFactory.GameStates state)
    {
        switch (state)
        {
            default:
                break;
        }
    }
}
