/*
 * Keeps a scene-handover singleton for the Cardboard VR camera rig: it wraps the Cardboard VR-mode
 * flag, caches camera references and lets touch drags turn the view when VR mode is off. All
 * static getters except GetVRCameraTransform go through UpdateTransformSave, which refreshes the
 * shared static caches at most once per frame and falls back to Camera.main when the stereo
 * controller or its camera is missing. Setting VRModeEnabled raises VRModeChangedEventHandler only
 * on a real change. Start hooks the head update callback, where a single touch rotates the rig
 * root around its vertical axis. DestroyThisCopy copies this copy's position, scale and a
 * head-adjusted yaw onto the existing instance before the base class handles the copy.
 */
using System;
using UnityEngine;


/// <summary>
/// Hauptklasse des VR-Projekts
/// Kernelement: kümmert sich um den Wechsel im VR-Mode
/// Kümmert sich um übergang des VR-Camera-Modells von der Startzene in die Ladezene
/// </summary>
public class VRCameraSingleton : SingletonSceneHandover<VRCameraSingleton>
{
    /// <summary>
    /// Receives the reticle colours in SwitchRectileColor, so it must be assigned before that
    /// method is called.
    /// </summary>
    public VRInput brararixInput;

    /// <summary>
    /// The menu pair is applied by SwitchRectileColor(true), the scene pair by
    /// SwitchRectileColor(false).
    /// </summary>
    public Color rectileMenuPointColor;
    public Color rectileMenuRingColor;
    public Color rectileScenePointColor;
    public Color rectileSceneRingColor;

    #region save variables to reduce searcing
    /// <summary>
    /// Static caches shared by all instances; UpdateTransformSave fills them and the static getters
    /// read them.
    /// </summary>
    private static Cardboard _cardboard;
    private static Camera _vrCameraSave;
    private static Transform _vrCameraTransform;
    private static Transform _vrCameraRootTransform;
    private static Transform _vrCameraHeadTransform;
    /// <summary>
    /// Frame of the last refresh; -1 never equals Time.frameCount, so the first lookup always
    /// refreshes.
    /// </summary>
    private static int _lastRecalculation = -1;
    #endregion


    /// <summary>
    /// Raised with the new value, only from the VRModeEnabled setter and only when the mode
    /// actually changed.
    /// </summary>
    public event VRModeChangedHandler VRModeChangedEventHandler;


    #region properties

    /// <summary>
    /// Bruder der Unity Cardboard MAIN.VRMode abfrage
    /// </summary>
    public bool VRModeEnabled
    {
        get
        {
            // Reads false while no Cardboard instance can be found yet.
            Cardboard cardboard = GetCardboard();
            if (cardboard != null)
                return cardboard.VRModeEnabled;
            return false;
        }

        set
        {
            Cardboard cardboard = GetCardboard();
            if (cardboard != null)
            {
                bool oldVRValue = cardboard.VRModeEnabled;
                // Comparing first keeps redundant sets from raising the event.
                if (oldVRValue != value)
                {
                    cardboard.VRModeEnabled = value;
                    if (VRModeChangedEventHandler != null)
                        VRModeChangedEventHandler(value);
                }
            }
        }
    }


    #endregion

    public void SwitchRectileColor(bool isMenu)
    {
        if (isMenu)
        {
            brararixInput.RectilePointColor = rectileMenuPointColor;
            brararixInput.RectileRingColor = rectileMenuRingColor;

        }
        else
        {
            brararixInput.RectilePointColor = rectileScenePointColor;
            brararixInput.RectileRingColor = rectileSceneRingColor;
        }
    }

    /// <summary>
    /// stellt den aktuellen VR-Mode anhand der Vorbelegung um
    /// </summary>
    /// <returns>true wenn VRMode aktiv</returns>
    public bool ToggleVRMode()
    {
        // The assignment runs the setter, so the change event fires, and the expression returns
        // the requested value rather than re-reading the property.
        return VRModeEnabled = !VRModeEnabled;
    }

    public override void DestroyThisCopy()
    {

        // pivotOld is the instance that stays; this copy only supplies the placement.
        SingletonScene<VRCameraSingleton> pivotOld = SingletonScene<VRCameraSingleton>.Instance;
        Transform tOld = pivotOld.transform;
        Transform tNew = this.transform;

        // updating the roottransform is visually better
        tOld.position = tNew.position;
        tOld.localScale = tNew.localScale;

        //mit diesen forward vektoren bzw das ins brararix koordinaten system transformirte um neigungs winkel bestimmen gemittels quaternion teilen
        Vector3 forwardCameraPivotVector = tOld.forward;
        Vector3 forwardVRPivotVector = tNew.forward;
        Vector3 forwardVRCameraVector = GetVRCameraHeadTransform().forward;
        // Zeroing y projects each forward vector onto the ground plane, so only yaw is compared.
        forwardCameraPivotVector.y = 0;
        forwardVRPivotVector.y = 0;
        forwardVRCameraVector.y = 0;
        Quaternion brararixCamera = Quaternion.LookRotation(forwardCameraPivotVector);
        Quaternion brararixPivot = Quaternion.LookRotation(forwardVRPivotVector);
        Quaternion unityCamera = Quaternion.LookRotation(forwardVRCameraVector);


        //erzeureg eines pivotinduzierten zwischenquaternions dass dauuernd schon zur richtungsanpassung des pivots verwendet wurde
        Quaternion headTurn = unityCamera * Quaternion.Inverse(brararixCamera);
        brararixPivot = brararixPivot * Quaternion.Inverse(headTurn);

        //und nun setzenen
        tOld.localRotation = brararixPivot;

        // The base handling of this copy runs last, after its transform has been read.
        base.DestroyThisCopy();
    }

    #region Start, Awake...

    public void Start()
    {
        //EDitor simulation will not be easy:
        //patch to recover constantly reset rotation of Editor Head Object
        CardboardHead head = GetComponentInChildren<CardboardHead>();
        // Drag input is handled in the head update callback.
        head.OnHeadUpdated += Head_OnHeadUpdated;
        Cardboard.Controller.Head.target = GetVRCameraRootTransform();
    }

    #endregion

    #region Methods

    /// <summary>
    /// generic access to singleton thing
    /// cardboard class is not assigned immediately at start, so I take it where it is
    /// </summary>
    public static Cardboard GetCardboard()
    {
        // The Cardboard instance is looked up when needed because it may not exist yet at start.
        UpdateTransformSave();
        return _cardboard;
    }

    public static Camera GetVRCamera()
    {
        UpdateTransformSave();
        return _vrCameraSave;
    }

    public static Transform GetVRCameraRootTransform()
    {
        UpdateTransformSave();
        return _vrCameraRootTransform;
    }

    public static Transform GetVRCameraHeadTransform()
    {
        UpdateTransformSave();
        return _vrCameraHeadTransform;
    }

    /// <summary>
    /// Once set, the cached transform is returned without the per-frame refresh.
    /// </summary>
    public static Transform GetVRCameraTransform()
    {
        if (_vrCameraTransform != null)
            return _vrCameraTransform;
        return GetVRCamera().transform;
    }

    /// <summary>
    /// generic access to vrcamera position.
    /// </summary>
    public static Vector3 GetVRCameraPosition()
    {
        return GetVRCameraTransform().position;
    }

    private static void UpdateTransformSave()
    {
        int frameCount = Time.frameCount;
        // Refreshes when a cache is empty or a new frame has begun; for example, three getter
        // calls in frame 120 do one lookup.
        if (_cardboard == null || _vrCameraSave == null || _lastRecalculation != frameCount)
        {
            // Looked up only while null, so a found Cardboard instance is kept.
            if (_cardboard == null)
                _cardboard = Cardboard.SDK;

            StereoController sc = Cardboard.Controller;
            if (sc != null)
            {
                _vrCameraSave = sc.cam;

                if (_vrCameraSave != null)
                {
                    _vrCameraTransform = _vrCameraSave.transform;
                    // Without a controller head, the camera's parent serves as the head.
                    if (sc.Head != null)
                        _vrCameraHeadTransform = sc.Head.transform;
                    else
                        _vrCameraHeadTransform = _vrCameraTransform.parent;
                }
                else
                {
                    // Without a controller camera, Camera.main and its parent are used instead.
                    _vrCameraSave = Camera.main;
                    _vrCameraTransform = _vrCameraSave.transform;
                    _vrCameraHeadTransform = _vrCameraTransform.parent;
                }
            }
            else
            {
                _vrCameraSave = Camera.main;
                _vrCameraTransform = _vrCameraSave.transform;
                _vrCameraHeadTransform = _vrCameraTransform.parent;

            }
            // The root is the topmost ancestor of whichever camera was chosen.
            _vrCameraRootTransform = _vrCameraTransform.root;
            _lastRecalculation = frameCount;

        }
    }

    #endregion




    #region camera dragging

    private bool _dragRecognizing;

    private Vector2 _dragStartPosition;

    public bool DragRecognizing
    {
        get
        {
            // Reports mouse button 0 held outside VR mode; it does not read _dragRecognizing.
            return Input.GetMouseButton(0) && !VRModeEnabled;
        }
    }

    #region event implementations + Start + Awake

    private void Head_OnHeadUpdated(GameObject head)
    {
        // Only exactly one touch counts as a drag; zero or several touches end it.
        bool isSendingInput = Input.touches.Length == 1;

        if (isSendingInput && !VRModeEnabled)
        {
            Vector2 actualPosition = Input.touches[0].position;
            if (_dragRecognizing)
            {
                DragCameraHorizontal(actualPosition);
            }
            else
            {
                // The first touch frame only records the start point, so rotation begins on the
                // next update.
                _dragRecognizing = true;
                _dragStartPosition = actualPosition;
            }
        }
        else
        {
            _dragRecognizing = false;
        }

    }

    protected void DragCameraHorizontal(Vector2 actualPosition)
    {
        Vector2 difference = actualPosition - _dragStartPosition;
        // The int cast treats moves under one pixel on both axes as no change; the start point
        // then stays, so small moves add up.
        bool hasRealChange = (int)Mathf.Abs(difference.x) > 0;
        hasRealChange |= (int)Mathf.Abs(difference.y) > 0;
        if (hasRealChange)
        {
            // Moving the start point makes each update rotate by the delta since the last applied
            // one.
            _dragStartPosition = actualPosition;
            GetCardboard().UpdateState();
            Transform rootTransform = GetVRCameraRootTransform();
            // Yaw only: a drag of 10 pixels to the right turns the root by -1 degree.
            rootTransform.Rotate(0, -difference.x / 10, 0);
        }
    }

    protected void DragCameraSpaceShooter(Vector2 actualPosition)
    {
        Vector2 difference = actualPosition - _dragStartPosition;
        bool hasRealChange = (int)Mathf.Abs(difference.x) > 0;
        hasRealChange |= (int)Mathf.Abs(difference.y) > 0;
        if (hasRealChange)
        {
            _dragStartPosition = actualPosition;
            // Turns the delta into a screen point relative to the centre; a delta of (20, 0) on a
            // 1920x1080 screen gives (940, 540).
            difference.x = Screen.width / 2 - difference.x;
            difference.y = Screen.height / 2 - difference.y;
            Cardboard cardboard = GetCardboard();
            Camera camera = GetVRCamera();
            cardboard.UpdateState();
            Transform rootTransform = GetVRCameraRootTransform();
            // Both points lie 1 unit in front of the camera, so their directions from the camera
            // are view rays.
            Vector3 startWorldPosition = camera.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2, 1));
            Vector3 zeroWorldPosition = camera.ScreenToWorldPoint(new Vector3(difference.x, difference.y, 1));

            Vector3 startToCameraVector = startWorldPosition - camera.transform.position;
            Vector3 zeroToCameraVector = zeroWorldPosition - camera.transform.position;

            // The rotation between the two rays is applied to the root in world space.
            Quaternion result = Quaternion.FromToRotation(startToCameraVector, zeroToCameraVector);
            rootTransform.Rotate(result.eulerAngles, Space.World);
        }
    }



    #endregion


    #endregion

    private void TeleportToTransform(Transform target)
    {
        // Moves the camera transform itself, not the root, then recentres Cardboard tracking.
        Transform camTransform = GetVRCameraTransform();
        camTransform.position = target.position;
        camTransform.rotation = target.localRotation;
        Cardboard.SDK.Recenter();
        Debug.Log("Teleported to " + Camera.main.transform.position + " " + Camera.main.transform.rotation);
    }

}
