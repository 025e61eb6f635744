/*
 * Hosts the running game: it unpauses the game while shown and pauses it when closed, and it
 * floats the "PreGameEnd" panel when the progress target is reached. The progress subscription
 * follows the game model's load and unload events. Back suspends the game, shows the loading
 * overlay, reloads the "Panels" scene and then returns to "GameHub"; the boosters button moves
 * forward to the booster list.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;

public class GamePanel : PanelBase {

    public Button backButton;
    public Button toBoostersButton;

    /// <summary>
    /// Stays set for the whole scene reload, so GoBack does not start a second one.
    /// </summary>
    private bool internalTransitionBlockFlag = false;



    // Use this for initialization
    protected override void Start() {
        backButton.onClick.AddListener(delegate {
            MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(GoBack());
        });

        toBoostersButton.onClick.AddListener(GoToBoosters);

        ClosingTransitionDuration = 1f;
        base.Start();

        MonoBehaviourSingleton<GameManager>.Instance.GameModelLoaded += Instance_GameModelLoaded;
        MonoBehaviourSingleton<GameManager>.Instance.GameModelUnloaded += Instance_GameModelUnloaded;
    }


    /// <summary>
    /// Removes every handler this panel added, checking each link for null because the GameManager
    /// or its model may already be gone at teardown.
    /// </summary>
    protected override void OnDestroy() {
        base.OnDestroy();

        GameManager gm = MonoBehaviourSingleton<GameManager>.Instance;
        if (gm != null) {
            gm.GameModelLoaded -= Instance_GameModelLoaded;
            gm.GameModelUnloaded -= Instance_GameModelUnloaded;

            GameCore gc = gm.GameCore;
            if (gc != null && gc.Progress != null) {
                gc.Progress.TargetProgressReached -= Progress_TargetProgressReached;
            }

        }

    }

    private void Instance_GameModelUnloaded(object sender, System.EventArgs e) {

        GameManager gm = MonoBehaviourSingleton<GameManager>.Instance;
        if (gm != null&&gm.GameCore!=null&&gm.GameCore.Progress!=null) {  
            gm.GameCore.Progress.TargetProgressReached -= Progress_TargetProgressReached;
        }
    }

    private void Instance_GameModelLoaded(object sender, System.EventArgs e) {
        // Assumes GameCore and Progress exist once the model is loaded; the unload handler removes
        // this again, so repeated loads do not stack handlers.
        MonoBehaviourSingleton<GameManager>.Instance.GameCore.Progress.TargetProgressReached += Progress_TargetProgressReached;
    }


    public override void BackPressed() {
        base.BackPressed();
        backButton.onClick.Invoke();
    }


    public override void OnPanelOpening() {
        MonoBehaviourSingleton<GameManager>.Instance.SetPause(false);

        // A game already in the Ending state goes straight to the end sequence once navigation is
        // free.
        if (MonoBehaviourSingleton<GameManager>.Instance.State == GameManager.GameState.Ending) {
            StartCoroutine(GoToPreGameEnd());
        }
    }

    public override void OnPanelClosed() {
        MonoBehaviourSingleton<GameManager>.Instance.SetPause(true);
    }

    private void GoToBoosters() {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("BoosterInfoCollection");
    }

    private IEnumerator GoToPreGameEnd() {
        // Waits until no panel transition is running, because OpenPanel drops requests made while
        // one is in progress.
        yield return new WaitUntil(() => { return MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate; });
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelFloating("PreGameEnd");
    }


    private IEnumerator GoBack() {
        if (MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate && !this.internalTransitionBlockFlag) {
            MonoBehaviourSingleton<GameManager>.Instance.Suspend(GameManager.GameState.UserSuspended);
            // Clearing the listeners stops further clicks from queuing more exits.
            backButton.onClick.RemoveAllListeners();

            yield return LeaveGameScene();
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("GameHub");
        }
    }

    void Progress_TargetProgressReached(object sender, System.EventArgs e) {
        StartCoroutine(GoToPreGameEnd());

    }

    private IEnumerator LeaveGameScene() {
        this.internalTransitionBlockFlag = true;
        // The loop waits for the overlay's opening transition to finish before the scene load
        // starts.
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("LoadingOverlay");
        while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate) {
            yield return null;
        };
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("Panels");
        yield return asyncLoad;
        // Lets one more frame pass after the load completes before navigation continues.
        yield return null;
        this.internalTransitionBlockFlag = false;
        yield break;
    }
}
