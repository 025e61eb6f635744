/*
 * Places the camera rig each frame: the object follows a viewer depth along z, while the child
 * camera holds a fixed x/y offset plus a decaying shake and cancels out the idle animation stub's
 * movement. DoExplostionShake starts a countdown that drives the shake, and InitGameEndSequence
 * freezes all of this positioning so the rig can be moved by other code. Start sets the short
 * far-clip distance before deriving MaxViewDistance from the frustum.
 */
using UnityEngine;

public class GameCamera : MonoBehaviour
{
    public Vector3 PositionOffset = new Vector3(0.5f, -2.7f, -12f);

    public float ShortViewDistance = 20.0f;
    public float LongViewDistance = 1000.0f;

    public Transform idleAnimationStub;

    public GameObject gameEndTrigger;

    public Camera gameCamera;

    protected Transform _lightTransform;

    protected Transform _transform;

    protected Transform _cameraTransform;

    protected float _maxViewDistance;

    protected float _viewerPosition;

    protected Vector3 _explosionOffset = Vector3.zero;

    protected CountdownTimer _explosionTimer = new CountdownTimer(1.0f);

    protected bool _isGameEndSequence;

    /// <summary>
    /// Looked up once on first use and then cached.
    /// </summary>
    public Transform Transform
    {
        get
        {
            if (_transform == null)
            {
                _transform = GetComponent<Transform>();
            }
            return _transform;
        }
    }

    public Camera Camera
    {
        get
        {
            if (gameCamera == null)
            {
                gameCamera = GetComponent<Camera>();
            }
            return gameCamera;
        }
    }

    public float MaxViewDistance
    {
        get { return _maxViewDistance; }
    }

    public float ViewerPosition
    {
        get { return _viewerPosition; }
        set
        {
            _viewerPosition = value;
        }
    }

    /// <summary>
    /// Reads true while the far clip plane is at or inside ShortViewDistance; setting it switches
    /// the far plane between the two distances.
    /// </summary>
    public bool IsShortViewDistance
    {
        get { return Camera.farClipPlane <= ShortViewDistance; }
        set { Camera.farClipPlane = value ? ShortViewDistance : LongViewDistance; }
    }

    /// <summary>
    /// The short view distance is applied before the frustum maths, so MaxViewDistance measures the
    /// short frustum. For example, far 20, a 60° field of view and a 16:9 aspect give height 23.09
    /// and width 41.05, so the corner distance is about 30.9.
    /// </summary>
    void Start()
    {
        var light = GetComponentInChildren<Light>();
        _lightTransform = light.GetComponent<Transform>();
        _cameraTransform = gameCamera.GetComponent<Transform>();
        gameEndTrigger.SetActive(false);
        _isGameEndSequence = false;
        IsShortViewDistance = true;

        float far = gameCamera.farClipPlane;
        float height = 2.0f * far * Mathf.Tan(gameCamera.fieldOfView * 0.5f * Mathf.Deg2Rad);
        float width = height * gameCamera.aspect;
        _maxViewDistance = new Vector3(width / 2f, height / 2f, far).magnitude;
    }

    void Update()
    {
        // Once the end sequence starts, Update writes no positions at all.
        if (!_isGameEndSequence)
        {
            if (_explosionTimer.State == CountdownTimer.TimerState.Running)
            {
                // Amplitude is 0.5 at Progress01 0 and falls linearly to 0 at 1, and the
                // horizontal shake oscillates twice as fast as the vertical one.
                float amplitude = (1.0f - _explosionTimer.Progress01) / 2.0f;
                float up = Mathf.Sin(_explosionTimer.Progress01 * 16.0f) * amplitude;
                float left = Mathf.Sin(_explosionTimer.Progress01 * 32.0f) * amplitude;
                _explosionOffset = new Vector3(left, up, 0.0f);
                _explosionTimer.Run(Time.deltaTime);
            }
            if (_explosionTimer.State == CountdownTimer.TimerState.Finished)
            {
                // Halving each frame eases the shake out: a length of 0.08 becomes 0.005 after
                // four frames, below the 0.01 length that sqrMagnitude 0.0001 stands for, and the
                // timer is then reset.
                _explosionOffset *= 0.5f;
                if (_explosionOffset.sqrMagnitude < 0.0001f)
                {
                    _explosionTimer.Reset();
                    _explosionOffset = Vector3.zero;
                }
            }

            var myPosition = new Vector3(0.0f, 0.0f, _viewerPosition + PositionOffset.z);
            // Transforms are written only when the value changed.
            if (Transform.localPosition != myPosition)
            {
                Transform.localPosition = myPosition;
            }

            var cameraPosition = _explosionOffset;
            cameraPosition.x += PositionOffset.x;
            cameraPosition.y += PositionOffset.y;
            // Subtracting the stub's local position makes the camera move opposite to the idle
            // animation.
            cameraPosition -= idleAnimationStub.localPosition;
            if (_cameraTransform.localPosition != cameraPosition)
            {
                _cameraTransform.localPosition = cameraPosition;
            }
        }
    }

    public void DoExplostionShake()
    {
        _explosionTimer.Start();
    }

    /// <summary>
    /// Skewes the Frustum of the Camera to create LowPoly Effects
    /// </summary>
    /// <param name="horizObl">Skews X</param>
    /// <param name="vertObl">Skews Y</param>

    protected void SetObliqueness(float horizObl, float vertObl)
    {
        // Entries [0,2] and [1,2] shift the frustum sideways and up without rotating it; once
        // projectionMatrix is assigned, Unity keeps using it instead of rebuilding it from the
        // field of view.
        Matrix4x4 mat = gameCamera.projectionMatrix;
        mat[0, 2] = horizObl;
        mat[1, 2] = vertObl;
        gameCamera.projectionMatrix = mat;
    }

    public void InitGameEndSequence()
    {
        gameEndTrigger.SetActive(true);
        _isGameEndSequence = true;
    }
}
