/*
 * Cycles a photosphere through a list of cubemaps with a fade through black, driven by a countdown
 * in Update. The first Cardboard trigger dismisses the help panels, which also go on their own
 * after eight seconds. Later triggers start a coroutine that flags a switch only for a short tap,
 * and only when no fade is running and the cursor is off UI buttons. The flag resets the countdown
 * to twice the fade time, and the material's _Exposure and _Tex follow from the countdown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(MeshRenderer))]
public class FotoSwitcher : MonoBehaviour
{
    public Cubemap[] Textures;
    private float fadeTime = 2.0f;
    private float panelFadeTime = 1.0f;
    private float panelDisableTime = 8.0f;
    private float dragTimeThreshold = 0.2f;

    private float switchCountdown;
    private int index;
    private MeshRenderer meshRenderer;
    private bool doSwitch;
    private bool switching;

    public GameObject canvasToKill;

    public GameObject[] canvases;
    private bool displayHelp = true;

    // Use this for initialization
    void Start()
    {
        switchCountdown = fadeTime;
        index = 0;
        meshRenderer = GetComponent<MeshRenderer>();
    }

    void Update()
    {
        if (Cardboard.SDK.Triggered)
        {
            if (displayHelp)
            {
                DisablePanels();
            }
            else if (switchCountdown <= 0 && !VRInput.IsCursorPositionOnUIButton())
            {
                StartCoroutine(SwitchWhenNotDragging());
            }
        }

        
        panelDisableTime -= Time.deltaTime;
        switchCountdown -= Time.deltaTime;

        if (doSwitch) {
            // This runs after the decrement, so the frame that sets it sees 4 (with fadeTime 2).
            // That value matches no branch below and leaves exposure unchanged.
            switchCountdown = fadeTime * 2;
            switching = true;
            doSwitch = false;
        }

        if (displayHelp && panelDisableTime <= 0) {
            DisablePanels();
        }

        // With fadeTime 2, a switch runs from 4 to 2 with exposure (c - 2) / 2 falling to black,
        // then from 2 to 0 with exposure 1 - c / 2 rising again. The starting value of 2 gives a
        // fade-in on load.
        if (switchCountdown <= 0)
        {
            //No switching No fading
            meshRenderer.material.SetFloat("_Exposure", 1f);
            switchCountdown = 0;
        }
        else if (switchCountdown < fadeTime)
        {
            

            //fading to Black
            meshRenderer.material.SetFloat("_Exposure", 1f - switchCountdown / fadeTime);
            // The cubemap is swapped on the first frame below fadeTime, at exposure 0. From there
            // exposure climbs, so c = 1 gives 0.5.
            if (switching)
            {
                switching = false;
                // The index wraps: with three cubemaps, index 2 becomes 3 and resets to 0.
                if (++index >= Textures.Length)
                {
                    index = 0;
                }

                meshRenderer.material.SetTexture("_Tex", Textures[index]);
                meshRenderer.material.SetFloat("_Exposure", 0f);
            }

        }else if (switchCountdown < fadeTime * 2)
        {
            // Fading to new texture
            meshRenderer.material.SetFloat("_Exposure", (switchCountdown-fadeTime)/fadeTime);

        }
    }

    private IEnumerator SwitchWhenNotDragging() {
        float time = 0.0f;
        // Time counts only frames spent dragging. With no drag it stays 0 and the tap switches,
        // while a drag of 0.2 seconds or more does not.
        while (VRCameraSingleton.Instance.DragRecognizing) {
            yield return null;
            time += Time.deltaTime;
        }

        if (time < dragTimeThreshold) {
            doSwitch = true;
        }
    }

    private void DisablePanels()
    {
        displayHelp = false;
        foreach (GameObject g in canvases)
        {
            Image img = g.GetComponent<Image>();
            if (img != null)
            {
                img.CrossFadeColor(Color.clear, panelFadeTime, false, true);
            }

            Text txt = g.GetComponent<Text>();
            if (txt != null)
            {
                txt.CrossFadeColor(Color.clear, panelFadeTime, false, true);
            }
        }

        // Each canvas's Image and Text fade to clear over panelFadeTime, and canvasToKill is
        // destroyed once that fade has had time to finish.
        Destroy(canvasToKill.gameObject, panelFadeTime);
    }
}
