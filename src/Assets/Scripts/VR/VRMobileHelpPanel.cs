/*
 * Help panel variant whose help button and back action open the MobileView panel instead of the
 * base class target.
 */
using UnityEngine;

public class VRMobileHelpPanel : VRCardboardHelpPanel {
	public override void BackPressed() {
		base.BackPressed();
		OnHelpButtonClicked();
	}

	protected override void OnHelpButtonClicked() {
		MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("MobileView");
	}
}
