using UnityEngine;
using UnityEngine.UI;

public class VRTabletAlert: MessagePanel {
	public Button OKButton;

	protected override void Start() {
		base.Start();
		OKButton.onClick.AddListener(CloseAlert);
	}

	public override void BackPressed() {
		base.BackPressed();
		OKButton.onClick.Invoke();
	}
	
	void CloseAlert() {
		MonoBehaviourSingleton<PanelManager>.Instance.CloseTopPanel();
	}
}
