using UnityEngine;
using System.Collections;
using UnityEngine.UI;


public class VRCanvasHelper : MonoBehaviour
{
    public const float DynamicPixelsPErUnitMono = 1f;
    public const float DynamicPixelsPErUnitStereo = 0.5f;


    #region Properties
    protected CanvasScaler[] _scaler;
    protected CanvasScaler[] Scaler
    {
        get
        {
            // Child scalers are collected on first access only; scalers added later are not picked
            // up.
            if (_scaler == null)
            {
                _scaler = GetComponentsInChildren<CanvasScaler>();
            }
            return _scaler;
        }
    }
    #endregion


    #region StartAwake
    private void Start()
    {
        VRCameraSingleton cameraPivot = SingletonScene<VRCameraSingleton>.Instance;
        //basierend auf anscheinend einem unity logic schlafenden fehler ist die vrpivot aber wohl noch nciht vorhanden... also doch nix moderner code
        if (cameraPivot != null)
            cameraPivot.VRModeChangedEventHandler += CameraPivot_VRModeChangedEventHandler;

        StartCoroutine(CheckVRModeDelayed());
        // Last sibling is drawn after, and so on top of, earlier siblings.
        this.transform.SetAsLastSibling();
    }

    private void CameraPivot_VRModeChangedEventHandler(bool vrModeOn)
    {
        CanvasScaler[] scalers = Scaler;
        if (scalers != null)
        {
            foreach (CanvasScaler s in scalers)
            {
                // Stereo gets half the dynamic pixels per unit of mono, 0.5 against 1.
                if (vrModeOn)
                    s.dynamicPixelsPerUnit = DynamicPixelsPErUnitStereo;
                else
                    s.dynamicPixelsPerUnit = DynamicPixelsPErUnitMono;
            }
        }
    }

    private IEnumerator CheckVRModeDelayed()
    {
        // Waiting one frame gives the pivot a chance to exist before the current mode is applied
        // once.
        yield return null;
        VRCameraSingleton cameraPivot = SingletonScene<VRCameraSingleton>.Instance;
        if (cameraPivot != null)
            CameraPivot_VRModeChangedEventHandler(cameraPivot.VRModeEnabled);
    }

    private void OnDestroy()
    {
        // Unsubscribe so the pivot never calls back into a destroyed helper.
        VRCameraSingleton cameraPivot = SingletonScene<VRCameraSingleton>.Instance;
        //basierend auf anscheinend einem unity logic schlafenden fehler ist die vrpivot aber wohl noch nciht vorhanden... also doch nix moderner code
        if (cameraPivot != null)
            cameraPivot.VRModeChangedEventHandler -= CameraPivot_VRModeChangedEventHandler;
    }
    #endregion
}
