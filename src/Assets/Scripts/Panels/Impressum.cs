/*
 * Info panel whose only action is a back button that returns to MainMenu, and the Escape key
 * triggers that same button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Impressum : PanelBase
{
    public Button BackButton;

    protected override void Start()
    {
        base.Start();

        BackButton.onClick.AddListener(GoToMainMenu);
    }

    public override void BackPressed()
    {
        base.BackPressed();
        // Invoking the button's click event lets Escape, which PanelBase.Update routes here,
        // follow exactly the same path as a tap on the button.
        BackButton.onClick.Invoke();
    }

    void GoToMainMenu()
    {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("MainMenu");
    }
}
