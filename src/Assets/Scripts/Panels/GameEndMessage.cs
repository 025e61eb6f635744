/*
 * Game-end message whose OK button, also pressed by the back action, moves forward to the
 * "GameEnd" panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameEndMessage : MessagePanel {


    public Button OkButton;

    protected override void Start() {
        base.Start();

        OkButton.onClick.AddListener(GoToGameEndPanel);


    }

    public override void BackPressed() {
        base.BackPressed();

        OkButton.onClick.Invoke();
    }


    private void GoToGameEndPanel() {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("GameEnd");
    }
}
