/*
 * Runs a short tutorial. The welcome and first-interaction markers show at start, and opening the
 * first marker hides the welcome marker. Two seconds later the navigation marker appears with its
 * animation and collider. NavPOIClicked marks the tutorial as done and shows the HUD and end
 * marker 3.5 seconds later. The lookedAtFirst flag limits the reveal to one run and gates the
 * Cardboard trigger that hides the first marker.
 */
using UnityEngine;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine.UI;


public class VRTutorialDirector : MonoBehaviour
{

    public PoiMarkerBase welcomStaticPOI;
    public Text[] VRTexts;
    public Text[] TouchTexts;

    public PoiMarkerBase firstInteractionPOI;
    public PoiMarkerBase navigationTutorialPOI;
    public PoiMarkerManual endStaticPOI;
    public GameObject HUDMenuObject;

    bool lookedAtFirst;

    // Use this for initialization
    void Start()
    {
        SingletonScene<PoiFilterManager>.Instance.ApplyPoiTypeFilter();

        foreach (Text t in TouchTexts)
        {
            // Touch texts and VR texts get opposite enabled states, so only the set matching the
            // current camera mode shows.
            t.enabled = !VRCameraSingleton.Instance.VRModeEnabled;
        }
        foreach (Text t in VRTexts)
        {
            t.enabled = VRCameraSingleton.Instance.VRModeEnabled;
        }

        HUDMenuObject.SetActive(false);
        welcomStaticPOI.RenderingActive = true;
        firstInteractionPOI.RenderingActive = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (firstInteractionPOI.IsInStateOrTransitionTo(PoiMarkerState.Open) && !lookedAtFirst)
        {
            lookedAtFirst = true;
            welcomStaticPOI.RenderingActive = false;

            var ballonAnim = navigationTutorialPOI.GetComponent<Animation>();
            // The collider stays off during the two-second wait, so the navigation marker cannot
            // be hit before it appears.
            navigationTutorialPOI.GetComponent<Collider>().enabled = false;

            DOTween.Sequence().AppendInterval(2f).AppendCallback(() =>
            {
                navigationTutorialPOI.RenderingActive = true;
                ballonAnim.Play();
                navigationTutorialPOI.GetComponent<Collider>().enabled = true;
            }).Play();
        }
        else if (Cardboard.SDK.Triggered && lookedAtFirst)
        {
            firstInteractionPOI.RenderingActive = false;
        }
    }


    void NavPOIClicked()
    {
        GlobalSettings.VRTutorialCompleted = true;

        Sequence seq = DOTween.Sequence();
        seq.AppendInterval(3.5f);
        seq.AppendCallback(() =>
        {
            HUDMenuObject.SetActive(true);
            endStaticPOI.RenderingActive = true;
        }
        );
        seq.Play();



    }
}
