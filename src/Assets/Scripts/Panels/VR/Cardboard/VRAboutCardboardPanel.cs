using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Panel for Cardboard information: back returns to VRHub, and the other button opens the VR info
/// web page.
/// </summary>
public class VRAboutCardboardPanel : PanelBase
{
    public Button backButton;
    public Button GetCardboardButton;

    protected override void Start()
    {
        backButton.onClick.AddListener(OnBackClicked);
        GetCardboardButton.onClick.AddListener(GetCardboardClicked);
        base.Start();
    }

    public override void BackPressed()
    {
        base.BackPressed();
        // Escape is sent through the back button's click event, so it leads to the same VRHub
        // navigation.
        backButton.onClick.Invoke();
    }

    void OnBackClicked()
    {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("VRHub");
    }

    void GetCardboardClicked()
    {
        Application.OpenURL(BrararixData.BrararixVRInfoURL);
    }
}
