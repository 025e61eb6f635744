/*
 * Bootstraps scene loading for the game. On Awake, the first loader of the process additively
 * loads the prerequisite scenes unless play began in the editor start scene; every loader then
 * additively loads its own listed scenes. On Start it replaces the current scene with the target
 * scene, either at once or through an async load whose activation is held back for a delay. In
 * splash mode the object survives that switch, opens the initial panel one frame later and then
 * destroys itself. The static first-loader flag is shared by all instances across scene changes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;

public class SceneLoader : MonoBehaviour
{

    public bool IsSplash;
    public float timeUntilNextSceneLoad;

    [Header("Next single Scene that is loaded (override)")]
    public string absoluteTargetScene;

    [Header("Scenes to preload (additive) always")]
    public string[] additiveTargetScenes;

    [Header("Scene to jump to On Editor Play")]
    public string EditorStartSceneName = "Start";

    [Header("Scenes to preload (additive) On Editor Play")]
    public string[] FirstLoaderPrerequisites = {"UICore"};


    /// <summary>
    /// Static, so it outlives scene loads: only the first Awake in the process sees true.
    /// </summary>
    static bool IsFirstLoader = true;

    void Awake()
    {

        // load up all required scenes if game started in main editor scene

        if (IsFirstLoader)
        {
            // preload others
            if (SceneManager.GetActiveScene().name != EditorStartSceneName)
                foreach (string sceneName in FirstLoaderPrerequisites)
                {
                        // Additive LoadScene completes on the next frame, so these scenes are not
                        // yet available during this Awake.
                        SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
                }
        }

        // Cleared after the first Awake whatever branch ran, so later loaders never reload the
        // prerequisites.
        IsFirstLoader = false;

        LoadAdditiveScenes();
    }

    void Start()
    {
        LoadSingleScene();
    }





    void LoadSingleScene()
    {
        if (IsSplash)
        {
            // The splash path always goes through the coroutine; with a delay of zero or less,
            // SingleLoadCoroutine skips the activation hold.
            StartCoroutine(SplashLoadCoroutine(timeUntilNextSceneLoad));
        }
        else
        {
            // load target Scenes
            if (!string.IsNullOrEmpty(absoluteTargetScene))
            {
                // A delay of zero or less loads synchronously, with no coroutine.
                if (timeUntilNextSceneLoad > 0)
                {
                    StartCoroutine(SingleLoadCoroutine(timeUntilNextSceneLoad));
                }
                else
                {
                    SceneManager.LoadScene(absoluteTargetScene, LoadSceneMode.Single);
                }                
            }

        }
    }

    IEnumerator SingleLoadCoroutine(float waitTime)
    {
        AsyncOperation op = SceneManager.LoadSceneAsync(absoluteTargetScene, LoadSceneMode.Single);

        if (waitTime > 0)
        {
            // The load keeps running in the background but cannot switch scenes; with waitTime 3
            // the switch happens no earlier than 3 s from now.
            op.allowSceneActivation = false;
            yield return new WaitForSeconds(waitTime);
            op.allowSceneActivation = true;
        }

        // Waits until the activated load has finished.
        yield return op;
    }


    IEnumerator SplashLoadCoroutine(float waitTime)
    {
        // The Single load unloads this object's scene, and a destroyed object's coroutines stop,
        // so it must persist until the panel is opened.
        DontDestroyOnLoad(this.gameObject);

        // A nested IEnumerator runs to completion before the next step.
        yield return SingleLoadCoroutine(waitTime);
        // wait till panel system set up
        yield return(null);
        //redirect to first panel
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward(MonoBehaviourSingleton<PanelManager>.Instance.InitalPanelName);

        // Only needed for the splash hand-off.
        Destroy(this.gameObject);
    }


    void  LoadAdditiveScenes()
    {
        // load asyc named scenes if not loaded jet
        foreach (string sceneName in additiveTargetScenes)
        {
            // Skips scenes that are already loaded or kept alive by a persistent object of the
            // same name, which avoids loading duplicate copies.
            if(!SceneManager.GetSceneByName(sceneName).isLoaded &&
                !ScenePersistObject.PersistantObjectExistsWithName(sceneName))
                SceneManager.LoadScene(sceneName, LoadSceneMode.Additive);
        }
    }
}
