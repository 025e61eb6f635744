using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Teaser panel with two buttons, one back to MainMenu and one that opens the VR info web page.
/// </summary>
public class VRTeaser : PanelBase
{
    public Button BackButton;
    public Button ToVRWebInfoButton;

    protected override void Start()
    {
        base.Start();

        BackButton.onClick.AddListener(GoToMainMenu);
        ToVRWebInfoButton.onClick.AddListener(GoToVRWebInfo);
    }

    public override void BackPressed()
    {
        base.BackPressed();
        // Escape reuses the back button's click event and so returns to MainMenu.
        BackButton.onClick.Invoke();
    }

    void GoToMainMenu()
    {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("MainMenu");
    }

    void GoToVRWebInfo()
    {
        Application.OpenURL(BrararixData.BrararixVRInfoURL);
    }
}
