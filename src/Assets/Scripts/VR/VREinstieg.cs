/*
 * Entry panel for VR mode. Back switches the VR scene type to None. A primary-button press made
 * while the cursor is not over a UI button starts a coroutine that shows a loading overlay and
 * enables VR mode. It then switches to the selection scene, or to the tutorial if that is not yet
 * completed, and opens the VR view panel.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class VREinstieg : PanelBase {
	public Button backButton;
	/// <summary>
	/// Non-null while LoadSelection runs; Update checks it so repeated presses start only one load.
	/// </summary>
	protected Coroutine _loadSelectionCoroutine = null;

	protected override void Start() {
		backButton.onClick.AddListener(OnBackClicked);
		base.Start();
	}

	public override void BackPressed() {
		base.BackPressed();
		backButton.onClick.Invoke();
	}

	void OnBackClicked() {
		if (MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate) {
			VRSceneManagerSingleton sceneManager = SingletonScene<VRSceneManagerSingleton>.Instance;
			if(sceneManager != null)
				sceneManager.SwitchSceneType(VRSceneType.None);
		}
	}

	protected override void Update() {
		base.Update();
		
		if (MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate) {
			VRInput input = VRInput.Instance;
			if (!VRInput.IsCursorPositionOnUIButton()) {
				if (input.PrimaryButton.State == VRButton.VRButtonState.Down && _loadSelectionCoroutine == null) {
					// Started on the VR camera singleton, so the coroutine's lifetime is tied to
					// that object rather than to this panel.
					_loadSelectionCoroutine = SingletonScene<VRCameraSingleton>.Instance.StartCoroutine(LoadSelection());
				}
			}
		}
	}

	protected IEnumerator LoadSelection() {
		LoadingOverlay.Instance.RequestQuickOpen(false);
		MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("LoadingOverlay");
		
		// Waits until the panel manager allows navigation again after the overlay was opened,
		// before touching VR mode or the scene.
		while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate)
			yield return null;

		SingletonScene<VRCameraSingleton>.Instance.VRModeEnabled = true;
		if (GlobalSettings.VRTutorialCompleted)
			SingletonScene<VRSceneManagerSingleton>.Instance.SwitchSceneType(VRSceneType.Selection);
		else
			SingletonScene<VRSceneManagerSingleton>.Instance.SwitchSceneType(VRSceneType.Tutorial);
		MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("VRView");

		// Cleared last so a later press can start a new load.
		_loadSelectionCoroutine = null;
	}
}
