/*
 * Panel whose back button returns to VRHub and whose second button opens the video URL held in
 * BrararixData with the platform's default handler.
 */
using UnityEngine;
using UnityEngine.UI;

public class VRSRF : PanelBase {
    public Button backButton;
	public Button GotoBRARODEX;

	protected override void Start() {
		backButton.onClick.AddListener(OnBackClicked);
		GotoBRARODEX.onClick.AddListener(GotoBRARODEXClicked);
		base.Start();
	}

	public override void BackPressed() {
		base.BackPressed();
		backButton.onClick.Invoke();
	}

	void OnBackClicked() {
		MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("VRHub");
	}
	
	void GotoBRARODEXClicked() {
		Application.OpenURL(BrararixData.SRFVideoURL);
	}
}
