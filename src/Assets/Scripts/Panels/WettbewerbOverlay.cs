/*
 * Final overlay after the game-end sequence. It confirms the sequence to the GameManager, then
 * shows either a contest invitation with two buttons or a plain message with one OK button,
 * depending on ContestData. Each choice shows the loading overlay as a floating panel and loads a
 * scene asynchronously. It then opens "GameHub" after reloading "Panels", or "TeilnahmeFormular"
 * after loading "WettbewerbPanels".
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WettbewerbOverlay : PanelBase {

    public Text WettbewerbsText;

    public Button TeilnehmenButton;
    public Button NichtJetztButton;

    public Button NoWettbewerb_OK;

    private bool internalTransitionBlockFlag = false;

    public override void OnPanelOpening() {
        MonoBehaviourSingleton<GameManager>.Instance.ConfirmFinishedGameEndSequence();

        // The invitation appears only while the contest is running and the player has not yet
        // taken part.
        if (!ContestData.ContestOver && !ContestData.Participated) {
            LayoutWithWettbewerb();
        }
        else {
            LayoutNoWettbewerb();
        }
    }



    private void LayoutWithWettbewerb() {
        TeilnehmenButton.onClick.AddListener(() => {
            MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(GoToTeilnahmeFormular());
        });

        NichtJetztButton.onClick.AddListener(() => {
            MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(GoToGameHub());
        });

        WettbewerbsText.text = BFLocalization.GetText(LanguageKeys.GEP_TEXT, BFLocalization.TextTransform.None);
        // Only the invitation buttons stay active here; BackPressed uses NichtJetztButton's active
        // state to pick which button to press.
        NoWettbewerb_OK.gameObject.SetActive(false);
        TeilnehmenButton.gameObject.SetActive(true);
        NichtJetztButton.gameObject.SetActive(true);
    }

    private void LayoutNoWettbewerb() {
        NoWettbewerb_OK.onClick.AddListener(() => {
            MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(GoToGameHub());
        });

        this.WettbewerbsText.text = BFLocalization.GetText(LanguageKeys.GEP_TEXT_NO_COMPETITION,BFLocalization.TextTransform.None);
        this.NoWettbewerb_OK.gameObject.SetActive(true);
        TeilnehmenButton.gameObject.SetActive(false);
        NichtJetztButton.gameObject.SetActive(false);
    }


    /// <summary>
    /// Back acts as "not now" when the invitation is shown, and as OK otherwise.
    /// </summary>
    public override void BackPressed() {
        base.BackPressed();
        (NichtJetztButton.gameObject.activeSelf ? NichtJetztButton : NoWettbewerb_OK).onClick.Invoke();
    }

    private IEnumerator GoToGameHub() {
        if (!internalTransitionBlockFlag) {

            // Removing the listeners on both exit buttons stops a second click from starting
            // another exit.
            NoWettbewerb_OK.onClick.RemoveAllListeners();
            NichtJetztButton.onClick.RemoveAllListeners();

            yield return LeaveToMenu();
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("GameHub");
        }
    }

    private IEnumerator GoToTeilnahmeFormular() {
        if (!internalTransitionBlockFlag) {

            TeilnehmenButton.onClick.RemoveAllListeners();

            yield return LeaveToWettbewerb();
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("TeilnahmeFormular");
        }
    }

    private IEnumerator LeaveToMenu() {
        this.internalTransitionBlockFlag = true;
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelFloating("LoadingOverlay");
        // Waits until the loading overlay's opening transition is over before loading the scene.
        while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate) {
            yield return null;
        };
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Panels");
        yield return asyncLoad;
        // Lets one more frame pass after loading before the flag clears and the next panel opens.
        yield return null;
        this.internalTransitionBlockFlag = false;
        yield break;

    }
    private IEnumerator LeaveToWettbewerb() {
        // Same sequence as LeaveToMenu, but it loads the contest scene.
        this.internalTransitionBlockFlag = true;
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelFloating("LoadingOverlay");
        while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate) {
            yield return null;
        };
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("WettbewerbPanels");
        yield return asyncLoad;
        yield return null;
        this.internalTransitionBlockFlag = false;
        yield break;

    }
}
