/*
 * Floating progress panel shown while a contest entry is sent. It spins an indicator each frame.
 * Once it has opened, it waits for ContestData to leave SENDING, then replaces itself with
 * WettbewerbOK or WettbewerbNOK.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class WettbewerbSEND : MessagePanel {
	public RectTransform loadingSpinner;
	
	protected override void Start() {
        base.Start();
	}

	protected override void Update() {
        base.Update();
        // Rotates clockwise at one full turn per second, independent of frame rate.
        loadingSpinner.Rotate(0.0f, 0.0f, -Time.deltaTime * 360.0f);
	}

	public override void Open(bool animated) {
		base.Open(animated);
		StartCoroutine (CheckSendingState ());
    }

	IEnumerator CheckSendingState() {

		// Waits out the opening transition plus half a second so the panel is visible before it
		// can be replaced.
		yield return new WaitForSeconds (OpeningTransitionDuration + 0.5f);

		while (ContestData.State == ContestData.ContestState.SENDING) {
			yield return null;
		}

		// Any state other than SENT_OK, including INVALID_FORMDATA, leads to the error panel.
		if (ContestData.State == ContestData.ContestState.SENT_OK) {
			GoToWettbewerbOK();
		} else {
			GoToWettbewerbNOK();
		}
	}

	void GoToWettbewerbOK() {
		// Runs on PanelManager because the coroutine closes this panel itself.
		MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(ReplaceFloatingPanel("WettbewerbOK"));
	}

	void GoToWettbewerbNOK() {
		MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(ReplaceFloatingPanel("WettbewerbNOK"));
	}

	IEnumerator ReplaceFloatingPanel(string panel) {
		// The next panel opens only after the close has finished and navigation is allowed again.
		MonoBehaviourSingleton<PanelManager>.Instance.CloseTopPanel();
		while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate)
			yield return null;
		MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelFloating(panel);
	}
}
