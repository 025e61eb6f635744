/*
 * Moves the player between VR scenes with a GenericStateMachine whose state ids are VRSceneType
 * values. Each transition is built from a load coroutine that fades out the menu or brings in the
 * fade sphere, loads the target scene additively, can unload the previous VR scene, and then fades
 * back in. _loadedVRScene links successive transitions: it decides what LoadEntrance,
 * LoadSelection and LoadTutorial unload and which sphere animation StartFadeToSelection plays.
 * Start must run before State or SwitchSceneType are used, because it creates the machine and
 * picks the first state from whichever scene is already loaded.
 */
using DG.Tweening;
using DG.Tweening.Core;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// VR scene manager singleton to handle switching between menu and rooms.
/// </summary>
public class VRSceneManagerSingleton : SingletonSceneHandover<VRSceneManagerSingleton>
{
    // Declarations --------------

    protected const float MenuFadeTime = 1F;

    /// <summary>
    /// These names are passed to SceneManager lookups and stored in _loadedVRScene, so they must
    /// match the scene names in the build exactly.
    /// </summary>
    public const string SceneNameEntrance = "VREntrance";
    public const string SceneNameSelection = "VRSelection";
    public const string SceneNameDiretissima = "VRDirettissima";
    public const string SceneNameTutorial = "VRTutorial";
    public const string SceneNameRace = "VRRace";
    public const string SceneNameGallery = "VRGallery";

    public Canvas menuCanvas;
    public Transform fadeSphereTransform;
    public GameObject[] arrows;

    /// <summary>
    /// Caches filled on first use by the lazy properties below.
    /// </summary>
    protected Material _fadeSphereMaterial;
    protected CanvasGroup _menuCanvasGroup;
    protected Transform _menuCanvasTransform;
    protected VRSceneSelectionButton[] _buttons;

    /// <summary>
    /// Name of the VR scene most recently recorded by a Load coroutine, or null before the first
    /// one. It tells the next Entrance, Selection or Tutorial load which scene to unload, and it
    /// tells StartFadeToSelection whether to animate the sphere.
    /// </summary>
    protected string _loadedVRScene;
    protected GenericStateMachine _vrStateMachine;

    /// <summary>
    /// Texture offsets for the sphere's main texture. A tween from On to Off reveals the scene in
    /// EndFadeToScene, and a tween from Off to On covers it in StartFadeToSelection. Only y
    /// changes, from −0.6 to 0.6.
    /// </summary>
    protected readonly Vector2 FadeSphereOffsetOff = new Vector2(1f, 0.6f);
    protected readonly Vector2 FadeSphereOffsetOn = new Vector2(1f, -0.6f);


    // Properties ----------------

    protected Material FadeSphereMaterial
    {
        get
        {
            if (_fadeSphereMaterial == null)
            {
                // Renderer.material gives this renderer its own material instance. Caching it
                // makes every tween and SetTextureOffset call act on that same instance.
                _fadeSphereMaterial = fadeSphereTransform.GetComponent<MeshRenderer>().material;
            }

            return _fadeSphereMaterial;
        }
    }

    protected CanvasGroup MenuCanvasGroup
    {
        get
        {
            if (_menuCanvasGroup == null)
            {
                // GetComponentInChildren also searches the canvas's own GameObject, so the first
                // CanvasGroup found on it or below it drives the menu fades.
                _menuCanvasGroup = menuCanvas.GetComponentInChildren<CanvasGroup>();
            }

            return _menuCanvasGroup;
        }
    }

    protected Transform MenuCanvasTransform
    {
        get
        {
            if (_menuCanvasTransform == null)
            {
                _menuCanvasTransform = menuCanvas.GetComponent<Transform>();
            }

            return _menuCanvasTransform;
        }
    }

    protected VRSceneSelectionButton[] Buttons
    {
        get
        {
            if (_buttons == null)
            {
                // The array is collected only once. An empty result is still non-null, so it is
                // cached as well.
                _buttons = menuCanvas.GetComponentsInChildren<VRSceneSelectionButton>();
            }

            return _buttons;
        }
    }


    public VRSceneType State
    {
        // Casts the current state id back to VRSceneType. This throws until Start has created
        // _vrStateMachine.
        get { return (VRSceneType) _vrStateMachine.CurrentState.Id; }
    }


    // Methods -------------------

    public void Start()
    {
        // Only the state-change-ended callback is supplied, and OnStateChangeEnded does nothing.
        _vrStateMachine = new GenericStateMachine(null, null, OnStateChangeEnded);

        // Each state id is the int value of its VRSceneType, which lets State and SwitchSceneType
        // convert in both directions.
        var none = _vrStateMachine.AddState((int) VRSceneType.None, VRSceneType.None.ToString());

        var entrance = _vrStateMachine.AddState((int) VRSceneType.Entrance, VRSceneType.Entrance.ToString());
        var selection = _vrStateMachine.AddState((int) VRSceneType.Selection, VRSceneType.Selection.ToString());
        var tutorial = _vrStateMachine.AddState((int) VRSceneType.Tutorial, VRSceneType.Tutorial.ToString());
        var diretissima = _vrStateMachine.AddState((int) VRSceneType.Diretissima, VRSceneType.Diretissima.ToString());
        var race = _vrStateMachine.AddState((int) VRSceneType.Race, VRSceneType.Race.ToString());
        var gallery = _vrStateMachine.AddState((int) VRSceneType.Gallery, VRSceneType.Gallery.ToString());

        // ******** TRANSITIONS ********

        // ------- FROM NONE -------

        none.AddTransition(entrance, new CoroutineTransition(LoadEntrance, this));
        // From None, every scene can be entered directly, so each startup branch below has a
        // matching transition.
        none.AddTransition(selection, new CoroutineTransition(LoadSelection, this));
        none.AddTransition(tutorial, new CoroutineTransition(LoadTutorial, this));
        none.AddTransition(diretissima, new CoroutineTransition(LoadDiretissima, this));
        none.AddTransition(race, new CoroutineTransition(LoadRace, this));
        none.AddTransition(gallery, new CoroutineTransition(LoadGallery, this));

        // Every scene has a transition back to None, which replaces all VR scenes with the panels
        // scene.
        entrance.AddTransition(none, new CoroutineTransition(LoadHubAndUnloadAllVR, this));

        tutorial.AddTransition(none, new CoroutineTransition(LoadHubAndUnloadAllVR, this));
        diretissima.AddTransition(none, new CoroutineTransition(LoadHubAndUnloadAllVR, this));
        race.AddTransition(none, new CoroutineTransition(LoadHubAndUnloadAllVR, this));
        gallery.AddTransition(none, new CoroutineTransition(LoadHubAndUnloadAllVR, this));
        selection.AddTransition(none, new CoroutineTransition(LoadHubAndUnloadAllVR, this));

        // Entrance leads on only to Tutorial or Selection. Pairs that are not registered here,
        // such as Entrance to Race, have no transition.
        entrance.AddTransition(tutorial, new CoroutineTransition(LoadTutorial, this));
        entrance.AddTransition(selection, new CoroutineTransition(LoadSelection, this));

        diretissima.AddTransition(entrance, new CoroutineTransition(LoadEntrance, this));
        race.AddTransition(entrance, new CoroutineTransition(LoadEntrance, this));
        gallery.AddTransition(entrance, new CoroutineTransition(LoadEntrance, this));
        selection.AddTransition(entrance, new CoroutineTransition(LoadEntrance, this));
        tutorial.AddTransition(entrance, new CoroutineTransition(LoadEntrance, this));
        tutorial.AddTransition(selection, new CoroutineTransition(LoadSelection, this));

        // Diretissima, Race and Gallery are reached from Selection or None, and each can return to
        // Selection or Entrance.
        selection.AddTransition(diretissima, new CoroutineTransition(LoadDiretissima, this));
        selection.AddTransition(race, new CoroutineTransition(LoadRace, this));
        selection.AddTransition(gallery, new CoroutineTransition(LoadGallery, this));

        diretissima.AddTransition(selection, new CoroutineTransition(LoadSelection, this));
        race.AddTransition(selection, new CoroutineTransition(LoadSelection, this));
        gallery.AddTransition(selection, new CoroutineTransition(LoadSelection, this));

        // ******** MENU INIT ********

        fadeSphereTransform.gameObject.SetActive(false);

        // Scenes are checked in the order Race, Entrance, Diretissima, Selection, Tutorial,
        // Gallery. The first one found loaded sets the initial state, and its load coroutine is
        // then started directly with a null callback. That scene is already loaded, so
        // LoadGenericVRScene only makes it active, but the fades still play.
        var raceScene = SceneManager.GetSceneByName(SceneNameRace);
        // The name and isLoaded checks together treat a lookup that matched no scene as not
        // loaded.
        if (raceScene.name != null && raceScene.isLoaded)
        {
            _vrStateMachine.RequestStateChange((int) VRSceneType.Race);
            StartCoroutine(LoadRace(null));
        }
        else
        {
            var entranceScene = SceneManager.GetSceneByName(SceneNameEntrance);
            if (entranceScene.name != null && entranceScene.isLoaded)
            {
                _vrStateMachine.RequestStateChange((int) VRSceneType.Entrance);
                StartCoroutine(LoadEntrance(null));
            }
            else
            {
                var diretissimaScene = SceneManager.GetSceneByName(SceneNameDiretissima);
                if (diretissimaScene.name != null && diretissimaScene.isLoaded)
                {
                    _vrStateMachine.RequestStateChange((int) VRSceneType.Diretissima);
                    StartCoroutine(LoadDiretissima(null));
                }
                else
                {
                    var selectionScene = SceneManager.GetSceneByName(SceneNameSelection);
                    if (selectionScene.name != null && selectionScene.isLoaded)
                    {
                        // In Selection the sphere stays active, because EndFadeToSelection never
                        // deactivates it.
                        fadeSphereTransform.gameObject.SetActive(true);

                        _vrStateMachine.RequestStateChange((int) VRSceneType.Selection);
                        StartCoroutine(LoadSelection(null));
                    }
                    else
                    {
                        var tutorialScene = SceneManager.GetSceneByName(SceneNameTutorial);
                        if (tutorialScene.name != null && tutorialScene.isLoaded)
                        {
                            _vrStateMachine.RequestStateChange((int) VRSceneType.Tutorial);
                            StartCoroutine(LoadTutorial(null));
                        }
                        else
                        {
                            var galleryScene = SceneManager.GetSceneByName(SceneNameGallery);
                            if (galleryScene.name != null && galleryScene.isLoaded)
                            {
                                _vrStateMachine.RequestStateChange((int) VRSceneType.Gallery);
                                StartCoroutine(LoadGallery(null));
                            }
                            else
                            {
                                _vrStateMachine.RequestStateChange((int) VRSceneType.None);
                                StartCoroutine(LoadHubAndUnloadAllVR(null));
                            }
                        }
                    }
                }
            }
        }
    }


    /// <summary>
    /// Helper method to switch between different vr scenes.
    /// </summary>
    /// <param name="sceneType">The scene to switch to</param>
    public void SwitchSceneType(VRSceneType sceneType)
    {
        // Only requests the change. The scene switch comes from the transition registered in Start
        // for the current and requested pair.
        _vrStateMachine.RequestStateChange((int) sceneType);
    }


    private void OnStateChangeEnded(GenericState from, GenericState to)
    {
    }


    /// <summary>
    /// Loading in Single mode closes the other loaded scenes, so no per-scene unload happens here.
    /// The yield of null waits one frame after the load before the LoadingOverlay and PanelManager
    /// instances are used.
    /// </summary>
    private IEnumerator LoadHubAndUnloadAllVR(Action callback)
    {
        // Replace all VR scenes by the panels scene
        yield return SceneManager.LoadSceneAsync("VRPanels", LoadSceneMode.Single);
        yield return null;

        LoadingOverlay.Instance.RequestQuickOpen(false);

        PanelManager.Instance.OpenPanelForward("LoadingOverlay");

        // Waits until the panel manager can navigate. It then loads the intro animation additively
        // with ShowIntro off, runs the callback, and opens VRHub backward last.
        while (!PanelManager.Instance.CanNavigate)
        {
            yield return null;
        }

        DirectorIntroAnim.ShowIntro = false;
        yield return SceneManager.LoadSceneAsync("VRIntroAnimation", LoadSceneMode.Additive);

        if (callback != null)
        {
            callback();
        }

        // Show hub panel
        PanelManager.Instance.OpenPanelBackward("VRHub");
    }

    /// <summary>
    /// Unlike LoadEntrance, LoadSelection and LoadTutorial, this loader leaves the previously
    /// recorded VR scene loaded and only overwrites _loadedVRScene.
    /// </summary>
    private IEnumerator LoadGallery(Action callback)
    {
        yield return StartFadeToScene();
        yield return LoadGenericVRScene(SceneNameGallery);
        // The name is recorded before the sphere fade, so a later transition knows which scene is
        // present.
        _loadedVRScene = SceneNameGallery;

        yield return EndFadeToScene();

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Same sequence as LoadGallery, for the Diretissima scene.
    /// </summary>
    private IEnumerator LoadDiretissima(Action callback)
    {
        yield return StartFadeToScene();
        yield return LoadGenericVRScene(SceneNameDiretissima);
        _loadedVRScene = SceneNameDiretissima;

        yield return EndFadeToScene();

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Same sequence as LoadGallery, for the Race scene.
    /// </summary>
    private IEnumerator LoadRace(Action callback)
    {
        yield return StartFadeToScene();
        yield return LoadGenericVRScene(SceneNameRace);
        _loadedVRScene = SceneNameRace;

        yield return EndFadeToScene();

        if (callback != null)
        {
            callback();
        }
    }

    private IEnumerator LoadEntrance(Action callback)
    {
        yield return StartFadeToScene();
        yield return LoadGenericVRScene(SceneNameEntrance);

        // The old scene is unloaded only after the new one has loaded and become active. The VR
        // mode flag is read before the unload and written back after it. For example, Race to
        // Entrance loads VREntrance additively, activates it, unloads VRRace, then records
        // VREntrance.
        if (_loadedVRScene != null)
        {
            var saveVRModeEnabled = SingletonScene<VRCameraSingleton>.Instance.VRModeEnabled;

            var targetScene = SceneManager.GetSceneByName(_loadedVRScene);
            if (targetScene.isLoaded)
            {
                SceneManager.UnloadScene(targetScene.name);
            }

            SingletonScene<VRCameraSingleton>.Instance.VRModeEnabled = saveVRModeEnabled;
        }

        _loadedVRScene = SceneNameEntrance;

        yield return EndFadeToScene();

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Uses the selection fade pair, so the sphere stays up as a backdrop and the menu fades in
    /// over it instead of the sphere fading away.
    /// </summary>
    private IEnumerator LoadSelection(Action callback)
    {
        yield return StartFadeToSelection();
        yield return LoadGenericVRScene(SceneNameSelection);

        if (_loadedVRScene != null)
        {
            var saveVRModeEnabled = SingletonScene<VRCameraSingleton>.Instance.VRModeEnabled;

            var targetScene = SceneManager.GetSceneByName(_loadedVRScene);
            if (targetScene.isLoaded)
            {
                SceneManager.UnloadScene(targetScene.name);
            }

            SingletonScene<VRCameraSingleton>.Instance.VRModeEnabled = saveVRModeEnabled;
        }

        _loadedVRScene = SceneNameSelection;

        yield return EndFadeToSelection();

        if (callback != null)
        {
            callback();
        }
    }

    private IEnumerator LoadTutorial(Action callback)
    {
        yield return StartFadeToScene();
        yield return LoadGenericVRScene(SceneNameTutorial);

        // Same unload step as LoadEntrance. Coming from Entrance, it unloads VREntrance once the
        // tutorial scene is active.
        if (_loadedVRScene != null)
        {
            var saveVRModeEnabled = SingletonScene<VRCameraSingleton>.Instance.VRModeEnabled;

            var targetScene = SceneManager.GetSceneByName(_loadedVRScene);
            if (targetScene.isLoaded)
            {
                SceneManager.UnloadScene(targetScene.name);
            }

            SingletonScene<VRCameraSingleton>.Instance.VRModeEnabled = saveVRModeEnabled;
        }

        _loadedVRScene = SceneNameTutorial;

        yield return EndFadeToScene();

        if (callback != null)
        {
            callback();
        }
    }

    /// <summary>
    /// Loads additively only when the scene is not already present, then makes it the active scene,
    /// which is where Unity places newly created objects and takes lighting settings from. The VR
    /// mode flag is restored afterwards.
    /// </summary>
    private IEnumerator LoadGenericVRScene(string sceneName)
    {
        var saveVRModeEnabled = SingletonScene<VRCameraSingleton>.Instance.VRModeEnabled;

        if (!IsSceneLoaded(sceneName))
        {
            yield return SceneManager.LoadSceneAsync(sceneName, LoadSceneMode.Additive);
        }

        var loadedScene = SceneManager.GetSceneByName(sceneName);

        if (loadedScene.name != null && loadedScene.isLoaded)
        {
            SceneManager.SetActiveScene(loadedScene);
        }

        SingletonScene<VRCameraSingleton>.Instance.VRModeEnabled = saveVRModeEnabled;
    }

    private bool IsSceneLoaded(string sceneName)
    {
        var scene = SceneManager.GetSceneByName(sceneName);

        // If the lookup finds a scene, its isLoaded flag decides. Otherwise the name is compared
        // with the active scene's name.
        return scene.name != null ? scene.isLoaded : SceneManager.GetActiveScene().name.Equals(sceneName);
    }

    /// <summary>
    /// Starts the fade to a new 3D vr scene.
    /// </summary>
    /// <returns>The fade to scene.</returns>
    private IEnumerator StartFadeToScene()
    {
        // Gaze targets and arrows are switched off before the menu fades, so nothing can be
        // gaze-selected during the transition. EndFadeToSelection switches them back on.
        if (Buttons != null && Buttons.Length > 0)
        {
            foreach (var button in Buttons)
            {
                button.IsGazeTargetActive = false;
            }
        }

        // Change target color for transition (sometimes VR hub has orange target)
        SingletonScene<VRCameraSingleton>.Instance.SwitchRectileColor(false);
        if (arrows != null)
        {
            foreach (var arrow in arrows)
            {
                arrow.SetActive(false);
            }
        }

        // Fade menu out
        var menuTween = MenuCanvasGroup.DOFade(0f, 0.5f).ChangeStartValue(1);
        menuTween.SetAutoKill(true);
        menuTween.Play();

        // The fade forces the menu alpha from 1 to 0 over 0.5 s. The scene load that follows
        // begins only after this tween completes.
        yield return menuTween.WaitForCompletion();
    }

    /// <summary>
    /// Ends the fade to scene. Meaning fade sphere is set to transparent as the new 3D scene is build up.
    /// </summary>
    /// <returns>The fade to scene.</returns>
    private IEnumerator EndFadeToScene()
    {
        // Reset fade sphere location
        RecenterFadeSphere();

        // Fade to 3D scene
        var sphereTween = FadeSphereMaterial.DOOffset(FadeSphereOffsetOff, 1f).ChangeStartValue(FadeSphereOffsetOn);
        // The y offset moves from −0.6 to 0.6 over 1 s. InCirc starts slowly and speeds up, so the
        // scene is uncovered mostly near the end.
        sphereTween.SetEase(Ease.InCirc);
        sphereTween.SetAutoKill(true);
        sphereTween.Play();

        // The sphere is deactivated only after the reveal completes.
        yield return sphereTween.WaitForCompletion();

        // Deactivate fade sphere so we don't see it anywhere
        fadeSphereTransform.gameObject.SetActive(false);
    }

    /// <summary>
    /// Starts the fade to selection menu.
    /// </summary>
    /// <returns>The fade to selection.</returns>
    private IEnumerator StartFadeToSelection()
    {
        // Reset fade sphere location
        RecenterFadeSphere();

        // Make menu invisible
        MenuCanvasGroup.alpha = 0;

        // Change target color for transition (sometimes VR hub has orange target)
        SingletonScene<VRCameraSingleton>.Instance.SwitchRectileColor(true);

        // Coming from no scene or from Entrance, the sphere is set straight to the covering offset
        // and one frame passes. From any other recorded scene it tweens from Off to On over 0.5 s
        // with OutCirc. Either way the sphere is activated afterwards.
        if (_loadedVRScene == null || _loadedVRScene.Equals(SceneNameEntrance))
        {
            FadeSphereMaterial.SetTextureOffset("_MainTex", FadeSphereOffsetOn);

            yield return null;
        }
        else
        {
            FadeSphereMaterial.SetTextureOffset("_MainTex", FadeSphereOffsetOff);
            var tween = FadeSphereMaterial.DOOffset(FadeSphereOffsetOn, 0.5f).ChangeStartValue(FadeSphereOffsetOff);
            tween.SetEase(Ease.OutCirc);
            tween.SetAutoKill(true);
            tween.Play();

            yield return tween.WaitForCompletion();
        }

        // Activate fade sphere so we see it in fade out
        fadeSphereTransform.gameObject.SetActive(true);
    }

    /// <summary>
    /// Ends the fade to selection. Meaning menu is rebuild and becomes visible as fading ends.
    /// </summary>
    /// <returns>The fade to selection.</returns>
    private IEnumerator EndFadeToSelection()
    {
        // Fade menu in
        var tween = MenuCanvasGroup.DOFade(1f, 0.5f).ChangeStartValue(0);
        // The menu alpha is forced from 0 to 1 over 0.5 s. Arrows and button gaze targets are
        // restored only after the fade finishes, reversing StartFadeToScene.
        tween.SetAutoKill(true);
        tween.Play();

        yield return tween.WaitForCompletion();

        if (arrows != null)
        {
            foreach (var arrow in arrows)
            {
                arrow.SetActive(true);
            }
        }

        if (Buttons != null && Buttons.Length > 0)
        {
            foreach (var button in Buttons)
            {
                button.IsGazeTargetActive = true;
            }
        }
    }

    /// <summary>
    /// Recenters the fade sphere to camera position and rotation.
    /// </summary>
    private void RecenterFadeSphere()
    {
        // The sphere is turned along the camera's forward direction, including pitch. The canvas
        // target is the same point with its height set to the sphere's, so the canvas turns only
        // around the vertical axis. With the camera looking 30° down, the sphere tilts down while
        // the canvas stays upright.
        var cam = VRCameraSingleton.GetVRCameraTransform();
        var lookTarget = fadeSphereTransform.position + cam.forward;
        var lookTargetCanvas = lookTarget;
        lookTargetCanvas.y = fadeSphereTransform.position.y;
        fadeSphereTransform.LookAt(lookTarget, Vector3.up);
        MenuCanvasTransform.LookAt(lookTargetCanvas, Vector3.up);
    }
}
