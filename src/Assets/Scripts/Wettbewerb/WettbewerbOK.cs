/*
 * Success message after submission; OK and back open WettbewerbHub forward instead of closing the
 * top panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class WettbewerbOK : MessagePanel {
	public Button OKButton;

	protected override void Start() {
		base.Start();
		OKButton.onClick.AddListener(GoToWettbewerbHub);
	}

	public override void BackPressed() {
		base.BackPressed();
		OKButton.onClick.Invoke();
	}

	void GoToWettbewerbHub() {
		MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("WettbewerbHub");
	}
}
