using UnityEngine;
using UnityEngine.UI;

public class VRTabletAlert: MessagePanel {
	public Button OKButton;

	protected override void Start() {
		base.Start();
		OKButton.onClick.AddListener(GoToVRHub);
	}

	public override void BackPressed() {
		base.BackPressed();
		OKButton.onClick.Invoke();
	}
	
	void GoToVRHub() {
		MonoBehaviourSingleton<PanelManager>.Instance.CloseTopPanel();
	}
}
