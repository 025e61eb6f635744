using UnityEngine;

/// <summary>
/// Opens the MobileHelp panel forward when the help button of the VR view is clicked.
/// </summary>
public class MobileViewPanel : VRViewPanel
{
    protected override void OnHelpButtonClicked()
    {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("MobileHelp");
    }
}
