using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/**
 * VR intro/start screen/panel
 * This panel is used in two versions:
 *  - First version combines intro and start 'panel' (shown when app is started)
 *  - Second version is the rear part of the intro and shows the main buttons (accessed by back-button from multiple other screens, or after intro is completed)
 * The actual intro animation is invoked at first version only, all other parts of the 'panel' are included in rear part of the
 * intro animation.
 * In version two this class is used to initially show hidden GUI elements and switch to  Loading instead of Floading panels to navigate, but doesn't
 * manage intro itself.
 */
public class VRHub : PanelBase
{
    public Button skipIntroButton;
    public Button backButton;
    public Button startCardboardButton;
    public Button startMobileButton;
    public Button aboutCardboardButton;

    protected override void Start() {
        AppendListeners();
        base.Start();
    }

    protected void AppendListeners() {
        backButton.onClick.AddListener(OnBackClicked);
        startCardboardButton.onClick.AddListener(OnStartCardboardClicked);
        startMobileButton.onClick.AddListener(OnStartMobileClicked);
        aboutCardboardButton.onClick.AddListener(AboutCardboardClicked);
    }

    protected void RemoveListeners() {
        backButton.onClick.RemoveAllListeners();
        startCardboardButton.onClick.RemoveAllListeners();
        startMobileButton.onClick.RemoveAllListeners();
        aboutCardboardButton.onClick.RemoveAllListeners();
    }

    public override void BackPressed() {
        base.BackPressed();
        backButton.onClick.Invoke();
    }

    private void OnBackClicked() {
        MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(GoBackToMain());
    }

    private IEnumerator GoBackToMain() {
        if (MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate) {
            RemoveListeners();

            LoadingOverlay.Instance.RequestQuickOpen(false);
            this.HidingTransitionDuration = 0.4f;
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("LoadingOverlay");

            UnloadVR();

            while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate)
                yield return null;

            this.HidingTransitionDuration = 1.2f;
            yield return SceneManager.LoadSceneAsync("Panels");

            yield return null;
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelBackward("MainMenu");
        }
    }

    public override void Open(bool animated) {
        // Just a little check before opening: switch to correct panels-scene!
        Scene panelScene = SceneManager.GetSceneByName("VRPanels");
        if (panelScene.isLoaded && panelScene != SceneManager.GetActiveScene()) SceneManager.SetActiveScene(panelScene);

        if (State == PanelState.Closed) {
            skipIntroButton.onClick.RemoveListener(this.SkipIntroClicked);

            State = PanelState.Open;

            TweenUpdateContentGroups(0f);

            DOTween.Sequence().AppendInterval(5.0f).AppendCallback(() => {
                skipIntroButton.onClick.AddListener(this.SkipIntroClicked);
            }).Play();
        }
        else {
            base.Open(animated);
            skipIntroButton.gameObject.SetActive(false);
        }

        StartCoroutine(UnloadOnOpen());
    }

    private IEnumerator UnloadOnOpen() {
        yield return null;
        UnloadVR();
        yield return null;
        Resources.UnloadUnusedAssets();
    }

    private void SkipIntroClicked() {
        skipIntroButton.gameObject.SetActive(false);
        AudioSource audio = FindObjectOfType<DirectorIntroAnim>().GetComponent<AudioSource>();
        DOTween.To(() => audio.volume, x => audio.volume = x, 0.0f, 2.0f).Play();
        float defaultDuration = OpeningTransitionDuration;
        OpeningTransitionDuration *= 3;
        base.Open(true);
        OpeningTransitionDuration = defaultDuration;
    }

    private void OnStartCardboardClicked() {
        if (BFDisplayHelper.IsTablet()) {
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelFloating("VRTabletAlert");
        }
        else {
            MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(VRHub.LoadVREntranceScene());
        }
    }

    private void OnStartMobileClicked() {
        MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(VRHub.LoadFittingMonoScene());
    }

    private void AboutCardboardClicked() {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("VRAboutCardbord");
    }

    public static void UnloadVR() {
        VRSceneManagerSingleton vrManager = FindObjectOfType<VRSceneManagerSingleton>();
        if (vrManager != null)
            Object.DestroyImmediate(vrManager.gameObject);

        VRCameraSingleton vrCamera = FindObjectOfType<VRCameraSingleton>();
        if (vrCamera != null)
            Object.DestroyImmediate(vrCamera.gameObject);
    }

    public static void UnloadIntro() {
        if (SceneManager.GetSceneByName("VRIntroAnimation").isLoaded)
            SceneManager.UnloadScene("VRIntroAnimation");
    }
    
    public static IEnumerator LoadVREntranceScene() {
        if (MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate) {
            UnloadIntro();

            LoadingOverlay.Instance.RequestQuickOpen(false);
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("LoadingOverlay");
            while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate) yield return null;
            yield return SceneManager.LoadSceneAsync("VREntrance", LoadSceneMode.Additive);

            SingletonScene<VRCameraSingleton>.Instance.VRModeEnabled = false;

            while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate) yield return null;

            yield return null;
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("VREinstieg");
        }
    }

    public static IEnumerator LoadFittingMonoScene() {
        if (MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate) {
            UnloadIntro();

            LoadingOverlay.Instance.RequestQuickOpen(false);
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("LoadingOverlay");

            while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate)
                yield return null;

            if (GlobalSettings.VRTutorialCompleted) {
                yield return SceneManager.LoadSceneAsync("VRSelection", LoadSceneMode.Additive);
            } else {
				yield return SceneManager.LoadSceneAsync("VRTutorial", LoadSceneMode.Additive);
			}

			SingletonScene<VRCameraSingleton>.Instance.VRModeEnabled = false;

			while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate)
                yield return null;

            yield return null;
            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("MobileView");
        }
    }
}
