using UnityEngine;

/// <summary>
/// A gaze button on the VR selection menu: while it is active, pressing the primary button on it switches to its scene
/// (a touch on one of the view's screen buttons is that button's, not a press).
/// </summary>
public class VRSceneSelectionButton : MonoBehaviour
{
    public VRSceneType sceneType;

    public bool IsGazeTargetActive;

    protected void Update()
    {
        VRInput input = VRInput.Instance;
        if (IsGazeTargetActive && input != null && input.PrimaryButton.State == VRButton.VRButtonState.Down
            && VRInput.IsCursorOn(transform as RectTransform) && !VRInput.IsCursorPositionOnUIButton())
        {
            SingletonScene<VRSceneManagerSingleton>.Instance.SwitchSceneType(sceneType);
        }
    }
}
