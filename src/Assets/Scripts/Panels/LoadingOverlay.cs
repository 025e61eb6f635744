/*
 * Full-screen loading overlay with a spinner that turns continuously, built on PanelBase's fade
 * transitions. Callers can shorten or lengthen the next opening fade, or hide the spinner, just
 * before calling Open. Every Open, Close and Hide then restores the regular durations, so such a
 * request only affects one transition.
 */
using UnityEngine;

using DG.Tweening;

public class LoadingOverlay : PanelBase
{
    public const float QuickFadeTime = 0.4f;
    public const float RegularFadeTime = 1.2f;
    public const float LongFadeTime = 2f;

    /// <summary>
    /// Static handle to the live overlay. It is set in Start and cleared in OnDestroy, so it is
    /// null before Start has run and after the overlay is destroyed.
    /// </summary>
    public static LoadingOverlay Instance;
    public RectTransform loadingSpinner;

    protected override void Start()
    {
        Instance = this;

        base.Start();

        ResetDefaultFadeTimes();
    }

    protected override void Update()
    {
        base.Update();

        // This turns the spinner 360 degrees per second, whatever the frame rate; at 0.5 s per
        // frame it turns 180 degrees.
        loadingSpinner.Rotate(0, 0, Time.deltaTime * 360f);
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();

        Instance = null;
    }

    // to be called directly before requesting Open()
    public void RequestQuickOpen(bool showSpinner = true)
    {
        loadingSpinner.gameObject.SetActive(showSpinner);

        // Base.Open reads OpeningTransitionDuration when it runs, so this only takes effect if
        // Open comes next.
        OpeningTransitionDuration = QuickFadeTime;
    }

    public void RequestLongOpen()
    {
        OpeningTransitionDuration = LongFadeTime;
    }

    public override void Open(bool animated)
    {
        base.Open(animated);
        // The tween has already received its duration, so resetting here does not shorten the
        // running fade.
        ResetDefaultFadeTimes();
    }

    public override void Close(bool animated)
    {
        base.Close(animated);
        ResetDefaultFadeTimes();

        // The spinner is turned back on only after the fade has finished, so a spinner hidden by
        // RequestQuickOpen does not reappear while the overlay is still fading out.
        DOTween.Sequence()
            .AppendInterval(ClosingTransitionDuration)
            .AppendCallback(() => loadingSpinner.gameObject.SetActive(true))
            .Play();
    }

    public override void Hide(bool animated)
    {
        base.Hide(animated);
        ResetDefaultFadeTimes();

        DOTween.Sequence()
            .AppendInterval(HidingTransitionDuration)
            .AppendCallback(() => loadingSpinner.gameObject.SetActive(true))
            .Play();
    }

    private void ResetDefaultFadeTimes()
    {
        OpeningTransitionDuration = RegularFadeTime;
        ClosingTransitionDuration = QuickFadeTime;
        HidingTransitionDuration = QuickFadeTime;
    }
}
