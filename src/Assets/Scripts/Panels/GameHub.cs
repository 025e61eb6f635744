/*
 * Runs the hub panel between the main menu and play, where the player starts a new game, continues
 * a suspended one, enters the contest area or mutes sound. The navigation buttons start coroutines
 * on the PanelManager singleton rather than on this panel, because the scene loads use Single mode
 * and replace the scene this panel lives in. Each load first sets internalTransitionBlockFlag, and
 * it stays set until one frame after the last scene has loaded. While it is set, back, game and
 * contest requests are ignored. Open zooms the background in, and the game load zooms it back out
 * before the loading overlay appears.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

using DG.Tweening;

public class GameHub : PanelBase
{
    public Button BackButton;
    public Button gameNewButton;
    public Button gameContinueButton;
    public Button WettbewerbButton;
    public Text WettbewerbText;
    public Button SoundMuteButton;
    public RawImage BackgroundImage;

    /// <summary>
    /// Set for the whole of a scene load and cleared one frame after it finishes, so repeated taps
    /// cannot start a second load or navigate away mid-load.
    /// </summary>
    private bool internalTransitionBlockFlag;
    /// <summary>
    /// Only x and y are enlarged, and z stays 1. Open shrinks the background from this size to
    /// Vector3.one, and LoadGameScene grows it back to this size.
    /// </summary>
    private Vector3 BackgroundImageUpscaledSize = new Vector3(4, 4, 1f);

    protected override void Start()
    {
        base.Start();

        BackButton.onClick.AddListener(GoToMainMenu);
        WettbewerbButton.onClick.AddListener(() => { MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(GoToWettbewerbHub()); });
        gameNewButton.onClick.AddListener(() => { MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(StartGame()); });
        gameContinueButton.onClick.AddListener(() => { MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(ContinueGame()); });
        SoundMuteButton.onClick.AddListener(() => { ToggleSoundMute(); });

        // Set after base.Start, so this 1.2 s value is the one in effect. GoToWettbewerbHub
        // shortens it, and LoadWettbewerbPanelsScene restores it.
        HidingTransitionDuration = 1.2f;
    }

    public override void BackPressed()
    {
        base.BackPressed();
        // Back is routed through the button's own listener, so it gets the same block-flag check
        // as a tap.
        BackButton.onClick.Invoke();
    }

    private void InitSoundMuteSetting()
    {
        GlobalSettings.LoadSoundSettings();
        SetButtonIcon(GlobalSettings.SoundIsMuted);
    }

    void ToggleSoundMute()
    {
        GlobalSettings.SoundIsMuted = !GlobalSettings.SoundIsMuted;
        GlobalSettings.SaveSoundSettings();
        SetButtonIcon(GlobalSettings.SoundIsMuted);
    }

    private void SetButtonIcon(bool soundMuted)
    {
        // The two named children are switched in opposite directions, so exactly one of the OFF
        // and ON icons is visible.
        SoundMuteButton.transform.FindChild("IconSpriteOFF").gameObject.SetActive(soundMuted);
        SoundMuteButton.transform.FindChild("IconSpriteON").gameObject.SetActive(!soundMuted);
    }

    private void GoToMainMenu()
    {
        if (!internalTransitionBlockFlag)
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("MainMenu");
    }

    public override void OnPanelOpening()
    {
        base.OnPanelOpening();

        InitSoundMuteSetting();

        // Continue is offered only when the GameManager state is UserSuspended or AppSuspended.
        // Every other state hides the button.
        gameContinueButton.gameObject.SetActive(MonoBehaviourSingleton<GameManager>.Instance.State == GameManager.GameState.UserSuspended || MonoBehaviourSingleton<GameManager>.Instance.State == GameManager.GameState.AppSuspended);
    }


    public override void Open(bool animated)
    {
        // Once the contest is over, its button is hidden and the text changes to the over message.
        if (ContestData.ContestOver)
        {
            WettbewerbButton.gameObject.SetActive(false);
            WettbewerbText.text = BFLocalization.GetText(LanguageKeys.W_OVER_TEXT);
        }
        else
        {
            WettbewerbButton.gameObject.SetActive(true);
            WettbewerbText.text = BFLocalization.GetText(LanguageKeys.GH_CONTEST_TEXT);
        }

        // State is read before base.Open runs. A panel coming back from Hidden starts from the
        // enlarged background, so the tween below visibly zooms in. Otherwise the background is
        // already at Vector3.one and the tween has nothing to change.
        if (State == PanelState.Hidden)
            BackgroundImage.transform.localScale = BackgroundImageUpscaledSize;
        else
            BackgroundImage.transform.localScale = Vector3.one;


        base.Open(animated);

        iTween.ScaleTo(BackgroundImage.gameObject, iTween.Hash(
            "scale", Vector3.one,
            "time", HidingTransitionDuration,
            "easetype", iTween.EaseType.easeOutQuad));
    }


    IEnumerator GoToWettbewerbHub()
    {
        if (MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate && !internalTransitionBlockFlag)
        {
            if (LoadingOverlay.Instance != null)
            {
                LoadingOverlay.Instance.RequestQuickOpen();
                // The overlay fades quickly here, so this panel's hide duration is shortened to
                // QuickFadeTime to match it.
                HidingTransitionDuration = LoadingOverlay.QuickFadeTime;
            }

            // Yielding the IEnumerator runs it as a nested coroutine, so the panel opens only
            // after the scene has finished loading.
            yield return LoadWettbewerbPanelsScene();

            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("WettbewerbHub");
        }
    }

    IEnumerator StartGame()
    {
        if (MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate && !internalTransitionBlockFlag)
        {
            // load game scenes first, then force NewGame state
            yield return LoadGameScene();
            MonoBehaviourSingleton<GameManager>.Instance.NewGame();
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("Game");
        }
    }

    IEnumerator ContinueGame()
    {
        if (MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate && !internalTransitionBlockFlag)
        {
            // load game scenes first, then resume the suspended game
            yield return LoadGameScene();
            MonoBehaviourSingleton<GameManager>.Instance.Resume();
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("Game");
        }
    }

    IEnumerator LoadGameScene()
    {
        internalTransitionBlockFlag = true;

        iTween.Stop(gameObject);

        // With the default 1.2 s the zoom-out lasts 3 s.
        iTween.ScaleTo(BackgroundImage.gameObject, iTween.Hash(
            "scale", BackgroundImageUpscaledSize,
            "time", HidingTransitionDuration * 2.5f,              // slightly longer: small beginning might otherwise not be fully recognized as background
            "easetype", iTween.EaseType.easeInQuad));

        // Waits 1.5 × 1.2 = 1.8 s, so the overlay opens while the 3 s zoom is still running.
        yield return new WaitForSeconds(HidingTransitionDuration * 1.5f);

        // activate overlay..
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("LoadingOverlay");

        // Polled every frame until the PanelManager allows navigation again, and only then does
        // the scene swap start.
        while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate)
            yield return null;

        // load 2d visualizations is NOT the GameHub scene ..
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("GameVisualization", LoadSceneMode.Single);
        yield return asyncLoad;

        // load game panels additive..
        asyncLoad = SceneManager.LoadSceneAsync("GamePanels", LoadSceneMode.Additive);
        yield return asyncLoad;

        // wait once more one a frame for init logic..
        yield return null;

        internalTransitionBlockFlag = false;    // allow world swap back
    }

    IEnumerator LoadWettbewerbPanelsScene()
    {
        internalTransitionBlockFlag = true;

        // activate overlay..
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("LoadingOverlay");
        // Restores the default that GoToWettbewerbHub shortened to QuickFadeTime.
        HidingTransitionDuration = 1.2f;

        while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate)
            yield return null;

        if (Debug.isDebugBuild)
            Debug.LogWarning("loading wettbewerbs panels");

        // load contest panels, replacing the GameHub scene ..
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("WettbewerbPanels", LoadSceneMode.Single);
        yield return asyncLoad;

        if (Debug.isDebugBuild)
            Debug.LogWarning("loading done");

        // wait once more one a frame for init logic..
        yield return null;

        internalTransitionBlockFlag = false;    // allow world swap back
    }
}
