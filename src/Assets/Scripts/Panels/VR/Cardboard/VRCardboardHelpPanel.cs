using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// VR help panel that can close back to VRView or restart the VR tutorial from the entrance scene.
/// Escape goes through the close button.
/// </summary>
public class VRCardboardHelpPanel : VRViewPanel
{
    public Button restartTutorialButton;
    public Button helpGlobalCloseButton;

    protected override void Start()
    {
        if (restartTutorialButton != null)
            restartTutorialButton.onClick.AddListener(() => MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(OnRestartTutorialClicked()));

        if (helpGlobalCloseButton != null)
            helpGlobalCloseButton.onClick.AddListener(OnHelpButtonClicked);

        base.Start();
    }

    public override void BackPressed()
    {
        base.BackPressed();
        helpGlobalCloseButton.onClick.Invoke();
    }

    protected override void OnHelpButtonClicked()
    {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("VRView");
    }

    IEnumerator OnRestartTutorialClicked()
    {
        // restart entrance scene, force tutorial not completed, open VREinstieg
        SingletonScene<VRSceneManagerSingleton>.Instance.SwitchSceneType(VRSceneType.Entrance);
        // It waits one frame after requesting the scene switch and only then resets the tutorial
        // flag and opens VREinstieg.
        yield return null;

        GlobalSettings.VRTutorialCompleted = false;

        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("VREinstieg");
    }
}
