/*
 * Contest hub panel. It shows a text chosen by contest status and opens the entry form only when
 * participation is allowed. It also opens the prize panel. On back it leaves the contest by
 * loading the Panels scene behind a loading overlay, then opens GameHub.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WettbewerbHub : PanelBase {
    public Button BackButton;
    public Button TeilnehmenButton;
    public Button PreiseButton;
    
    public Text teilnahmeText1;

	public string teilnahmeTextKey;
	public BFLocalization.TextTransform textTransform;

	/// <summary>
	/// Set while LeaveWettbewerbPanelsScene runs so a second back press cannot start another scene
	/// load.
	/// </summary>
	bool internalTransitionBlockFlag = false;

    protected override void Start () {
        base.Start();
        BackButton.onClick.AddListener(() => {
            // The back coroutine runs on PanelManager, so it is not tied to this panel's object
            // during the scene load.
            MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(GoBack());
        });
        TeilnehmenButton.onClick.AddListener(GoToTeilnahmeFormular);
        PreiseButton.onClick.AddListener(GoToPreise);
        ClosingTransitionDuration = 1.0f;
        SetText();
    }

	public override void BackPressed() {
		base.BackPressed();
		BackButton.onClick.Invoke();
	}

	public override void Open(bool animated) {
        base.Open(animated);
		// Re-run on each open because the contest state may have changed after a submission.
		SetText();
    }

    void SetText() {
        // Priority is contest over, then already sent, then the default invitation; the sent text
        // gets the pending-contest count as {0}.
        if (ContestData.ContestOver) {
			teilnahmeText1.text = BFLocalization.GetText(LanguageKeys.W_OVER_TEXT, BFLocalization.TextTransform.None); 
        } else if (ContestData.State == ContestData.ContestState.SENT_OK) {
			teilnahmeText1.text = string.Format(BFLocalization.GetText(LanguageKeys.W_PARTICIPATED_TEXT, BFLocalization.TextTransform.None), ContestData.NumberOfPendingContests);
		} else {
            teilnahmeText1.text = BFLocalization.GetText(LanguageKeys.W_TEXT_PARTICIPATE, BFLocalization.TextTransform.None);
        }
    }

    void GoToTeilnahmeFormular() {
        // All three conditions must hold; otherwise WettbewerbNotYet opens as a floating message
        // that picks its own explanation.
        if (ContestData.CanParticipate && !ContestData.ContestOver && ContestData.State != ContestData.ContestState.SENT_OK) {
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("TeilnahmeFormular");
        } else {
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelFloating("WettbewerbNotYet");
        }
	}
	
	void GoToPreise() {
		MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("Preise");
	}

	IEnumerator GoBack() {
		if (MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate && !internalTransitionBlockFlag) {
			// Listeners are removed so further presses do nothing during the transition.
			BackButton.onClick.RemoveAllListeners();
			yield return LeaveWettbewerbPanelsScene();
			MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("GameHub");
		}
	}
	
	IEnumerator LeaveWettbewerbPanelsScene() {
		internalTransitionBlockFlag = true;

		LoadingOverlay.Instance.RequestQuickOpen(true);
		MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("LoadingOverlay");

		while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate)
			yield return null;

		AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Panels");
		// Yielding the AsyncOperation resumes once the Panels scene has loaded; one more frame
		// passes before the flag is cleared.
		yield return asyncLoad;

		yield return null;
		internalTransitionBlockFlag = false;
	}
}
