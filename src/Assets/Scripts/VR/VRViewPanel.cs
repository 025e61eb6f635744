/*
 * Toolbar panel for the VR view. Start wires the back, mode, help and settings buttons, each to a
 * virtual handler that subclasses can override. The mode button toggles VR mode and opens the
 * matching view panel, while the back button leaves the current VR scene type.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRViewPanel : PanelBase {
    public Button backButton;
	public Button modeButton;
	public Button helpButton;
	public Button settingButton;
	public RectTransform seperatorLine;

	protected override void Start() {
		// Any of these buttons may be left unassigned; unassigned ones are simply not wired.
		if(backButton!=null)
			backButton.onClick.AddListener(OnBackButtonClicked);
		if(modeButton!=null)
			modeButton.onClick.AddListener(OnModeButtonClicked);
		if(helpButton)
			helpButton.onClick.AddListener(OnHelpButtonClicked);
		if(settingButton)
			settingButton.onClick.AddListener(OnSettingsButtonClicked);

		base.Start();
	}

	protected virtual void OnModeButtonClicked() {
		Cardboard cardboard = Cardboard.SDK;
		if (cardboard != null && MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate) {
			// Switching into VR mode on a tablet opens a floating alert instead; switching out of
			// VR mode still proceeds on tablets.
			if(!cardboard.VRModeEnabled && BFDisplayHelper.IsTablet()) {
				MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelFloating("VRTabletAlert");
				return;
			}
			// A true result from ToggleVRMode opens VRView, a false result opens MobileView.
			if (SingletonScene<VRCameraSingleton>.Instance.ToggleVRMode()) {
				MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("VRView");
			} else {
				MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("MobileView");
			}
		}
	}

	protected virtual void OnSettingsButtonClicked() {
		 Cardboard.SDK.ShowSettingsDialog();
	}

	protected virtual void OnHelpButtonClicked() {
		MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("VRCardboardHelp");
	}

	public override void BackPressed() {
		base.BackPressed();
		backButton.onClick.Invoke();
	}

	protected virtual void OnBackButtonClicked() {
		var sceneType = SingletonScene<VRSceneManagerSingleton>.Instance.State;
		// Content scenes (Diretissima, Race, Gallery) step back to Selection; any other scene type
		// goes back to None.
		if(sceneType == VRSceneType.Diretissima || sceneType == VRSceneType.Race || sceneType == VRSceneType.Gallery) {
			SingletonScene<VRSceneManagerSingleton>.Instance.SwitchSceneType(VRSceneType.Selection);
		} else {
			SingletonScene<VRSceneManagerSingleton>.Instance.SwitchSceneType(VRSceneType.None);
		}
	}
}
