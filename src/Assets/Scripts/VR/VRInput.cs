using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The VR input: the primary button from the Cardboard trigger and the touch or mouse, the cursor (the gaze
/// in the middle of the view, or the touch in mono mode) and the reticle's colours.
/// </summary>
public class VRInput : MonoBehaviour
{
    public Color RectilePointColor;
    public Color RectileRingColor;

    private readonly VRButton _primaryButton = new VRButton();
    private int _updatedFrame = -1;

    public static VRInput Instance { get; private set; }

    /// <summary>
    /// Advances at most once per frame, however often it is read, so every reader in a frame sees
    /// the same Down or Up. It advances only on frames where it is read.
    /// </summary>
    public VRButton PrimaryButton
    {
        get
        {
            if (_updatedFrame != Time.frameCount)
            {
                _updatedFrame = Time.frameCount;
                Cardboard cardboard = Cardboard.SDK;
                bool triggered = cardboard != null && cardboard.Triggered;
                // The Cardboard trigger or a new mouse press counts as down. Only the mouse counts
                // as held.
                _primaryButton.Update(triggered || Input.GetMouseButtonDown(0), Input.GetMouseButton(0));
            }
            return _primaryButton;
        }
    }

    private void Awake()
    {
        // The first instance is kept; later ones do not replace it.
        if (Instance == null)
            Instance = this;
    }

    private void OnDestroy()
    {
        if (Instance == this)
            Instance = null;
    }

    /// <summary>
    /// Whether the cursor lies on an active, interactable UI button.
    /// </summary>
    public static bool IsCursorPositionOnUIButton()
    {
        // Searches all active buttons on every call.
        foreach (Button button in FindObjectsOfType<Button>())
        {
            if (button.IsInteractable() && IsCursorOn(button.transform as RectTransform))
                return true;
        }
        return false;
    }

    /// <summary>
    /// Whether the cursor lies on a UI rect: a touch on the screen hits screen-space canvases (in mono and in VR
    /// mode); world canvases are hit by the gaze in the middle of the view, or by a touch in mono mode.
    /// </summary>
    public static bool IsCursorOn(RectTransform rect)
    {
        Canvas[] canvases = rect != null ? rect.GetComponentsInParent<Canvas>() : new Canvas[0];
        if (canvases.Length == 0)
            return false;
        // GetComponentsInParent lists from the rect upward, so the last entry is the outermost
        // canvas, whose render mode decides.
        Canvas canvas = canvases[canvases.Length - 1];
        // Screen-space canvases hit only while the mouse or touch is held. An overlay canvas takes
        // no camera.
        if (canvas.renderMode != RenderMode.WorldSpace)
            return Input.GetMouseButton(0) && RectTransformUtility.RectangleContainsScreenPoint(rect, Input.mousePosition,
                canvas.renderMode == RenderMode.ScreenSpaceCamera ? canvas.worldCamera : null);
        Cardboard cardboard = Cardboard.SDK;
        bool touch = (cardboard == null || !cardboard.VRModeEnabled) && Input.GetMouseButton(0);
        // In VR mode the cursor is the screen centre, where the gaze points.
        Vector2 cursor = touch ? (Vector2)Input.mousePosition : new Vector2(Screen.width / 2f, Screen.height / 2f);
        Camera cam = VRCameraSingleton.GetVRCamera();
        if (cam == null)
            return false;
        Vector3[] corners = new Vector3[4];
        rect.GetWorldCorners(corners);
        // The screen-space bounding box of the projected corners. For a tilted rect it covers more
        // than the rect itself.
        Vector2 min = new Vector2(float.MaxValue, float.MaxValue), max = new Vector2(float.MinValue, float.MinValue);
        foreach (Vector3 corner in corners)
        {
            Vector3 p = cam.WorldToScreenPoint(corner);
            // A corner behind the camera projects mirrored, so the rect counts as missed.
            if (p.z <= 0)
                return false;
            min = new Vector2(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y));
            max = new Vector2(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y));
        }
        return cursor.x >= min.x && cursor.x <= max.x && cursor.y >= min.y && cursor.y <= max.y;
    }
}
