/*
 * Runs the app's start menu, with buttons that open the GameHub or Impressum panels, open two
 * external pages, or start the virtual mode, and back quits the application. Starting the virtual
 * mode runs a coroutine on the PanelManager singleton. It opens the loading overlay, waits until
 * navigation is possible, and replaces the current scenes with VRPanels. It then adds
 * VRIntroAnimation before opening the VRHub panel.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System;

public class MainMenu : PanelBase
{
    public Button ToGameHubButton;
    public Button ToVirtualBrararixButton;

    public Button MenuButton;
    public Button MenuAppWebpageButton;
    public Button MenuBRARODEXVideoButton;
    public Button MenuImpressumButton;

    public CountdownDisplay CountdownDisplay;

    protected override void Start()
    {
        base.Start();

        ToGameHubButton.onClick.AddListener(GoToGameHub);
        ToVirtualBrararixButton.onClick.AddListener(GoToVG);
        MenuAppWebpageButton.onClick.AddListener(GoToHomepage);
        MenuImpressumButton.onClick.AddListener(GoToImpressum);
        MenuBRARODEXVideoButton.onClick.AddListener(GotoBRARODEXClicked);
    }

    public override void OnPanelOpening()
    {
        base.OnPanelOpening();

        // Unity's object test is false when the field is unassigned or the object is destroyed, so
        // no flavour text is set in that case.
        if (this.CountdownDisplay)      // reset flavour text..
            this.CountdownDisplay.SetRandomizedFlavourText();
    }

    public override void BackPressed()
    {
        base.BackPressed();

        // Called after base.BackPressed. In the editor Application.Quit has no effect.
        Application.Quit();
    }

    void GoToGameHub()
    {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("GameHub");
    }

    void GoToVG()
    {
        MonoBehaviourSingleton<PanelManager>.Instance.StartCoroutine(StartVirtualBrararix());
    }

    void GotoBRARODEXClicked()
    {
        Application.OpenURL(BrararixData.SRFVideoURL);
    }

    void GoToImpressum()
    {
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("Impressum");
    }

    void GoToHomepage()
    {
        Application.OpenURL(BrararixData.BrararixHomepageURL);
    }

    IEnumerator StartVirtualBrararix()
    {
        // If navigation is not possible at the moment of the tap, nothing happens and no load is
        // started.
        if (MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate)
        {
            yield return LoadVRScenes();

            MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("VRHub");
        }
    }

    IEnumerator LoadVRScenes()
    {
        // The hide duration is shortened to the quick fade time while the overlay opens, and set
        // back to 1.2 s at 295 once navigation is possible again.
        LoadingOverlay.Instance.RequestQuickOpen(false);
        HidingTransitionDuration = LoadingOverlay.QuickFadeTime;

        // activate overlay..
        MonoBehaviourSingleton<PanelManager>.Instance.OpenPanelForward("LoadingOverlay");

        while (!MonoBehaviourSingleton<PanelManager>.Instance.CanNavigate)
            yield return null;

        HidingTransitionDuration = 1.2f;

        // load vr panels is NOT the MainMenu scene ..
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync("VRPanels", LoadSceneMode.Single);
        yield return asyncLoad;

        // Set before VRIntroAnimation is loaded, so the flag is already true when that scene's
        // objects start up.
        DirectorIntroAnim.ShowIntro = true;       // always start with introduction

        // load vr scene additive..
        asyncLoad = SceneManager.LoadSceneAsync("VRIntroAnimation", LoadSceneMode.Additive);
        yield return asyncLoad;

        // wait once more one a frame for init logic..
        yield return null;
    }
}
