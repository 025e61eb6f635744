/*
 * Gives message dialogs their own open, hide and close transitions. When a child named
 * MessageFrame and CenterContentGroup both exist, the whole panel fades in while the frame
 * stretches vertically, and then the centre content fades in. When either is missing, only the
 * root CanvasGroup alpha is tweened. Each entry point sets State first, and the tween then picks
 * its duration from it: 0.3 s to open and 0.2 s to hide or close.
 */
using UnityEngine;
using DG.Tweening;

public class MessagePanel : PanelBase
{
    /// <summary>
    /// Stays null when no child of that name exists or it is not a RectTransform, and that selects
    /// the plain fade.
    /// </summary>
    private RectTransform MessageFrame = null;

    protected override void Start()
    {
        base.Start();

        OpeningTransitionDuration = 0.3f;
        ClosingTransitionDuration = 0.2f;
        HidingTransitionDuration = 0.2f;

        MessageFrame = transform.FindChild("MessageFrame") as RectTransform;
    }

    public override void Open(bool animated)
    {
        // State is assigned before the transition starts, because the duration is chosen from
        // State.
        State = PanelState.Open;
        if (MessageFrame == null || CenterContentGroup == null)
            TransitionByRootGroupFade(animated, 0f, 1f);
        else
            TransitionMessagePanelGroups(animated, State);
    }

    public override void Hide(bool animated)
    {
        State = PanelState.Hidden;
        if (MessageFrame == null || CenterContentGroup == null)
            TransitionByRootGroupFade(animated, 1f, 0f);
        else
            TransitionMessagePanelGroups(animated, State);
    }

    public override void Close(bool animated)
    {
        State = PanelState.Closed;
        if (MessageFrame == null || CenterContentGroup == null)
            TransitionByRootGroupFade(animated, 1f, 0f);
        else
            TransitionMessagePanelGroups(animated, State);
    }

    private void TransitionMessagePanelGroups(bool animated, PanelState toState)
    {
        // Open runs from 0 to 1, while Hidden and Closed both run from 1 to 0.
        float from = (toState == PanelState.Open) ? 0f : 1f;
        float to = (toState == PanelState.Open) ? 1f : 0f;

        if (animated)
        {
            // Stopping the named tween lets a reversal mid-transition start cleanly. Applying the
            // start value at once avoids a one-frame jump.
            iTween.StopByName(gameObject, "TransitionMessagePanelGroups");
            TweenUpdateMessagePanelGroups(from);

            iTween.ValueTo(gameObject, iTween.Hash(
                "name", "TransitionMessagePanelGroups",
                "from", from,
                "to", to,
                "time", toState == PanelState.Open ? OpeningTransitionDuration : toState == PanelState.Hidden ? HidingTransitionDuration : ClosingTransitionDuration,
                "easetype", iTween.EaseType.linear,
                "onupdatetarget", gameObject,
                "onupdate", "TweenUpdateMessagePanelGroups"
                ));
        }
        else
        {
            // Without animation the final look is applied at once.
            TweenUpdateMessagePanelGroups(to);
        }
    }

    private void TransitionByRootGroupFade(bool animated, float fromAlpha, float toAlpha)
    {
        if (animated)
        {
            iTween.StopByName(gameObject, "TransitionByRootGroupFade");
            TweenUpdateRootAlpha(fromAlpha);

            // The tween starts from CanvasGroup.alpha as it stands after the TweenUpdateRootAlpha
            // call just above.
            iTween.ValueTo(gameObject, iTween.Hash(
                "name", "TransitionByRootGroupFade",
                "from", CanvasGroup.alpha,
                "to", toAlpha,
                "time", State == PanelState.Open ? OpeningTransitionDuration : State == PanelState.Hidden ? HidingTransitionDuration : ClosingTransitionDuration,
                "easetype", iTween.EaseType.easeOutExpo,
                "onupdatetarget", gameObject,
                "onupdate", "TweenUpdateRootAlpha"
                ));
        }
        else
        {
            TweenUpdateRootAlpha(toAlpha);
        }

    }

    protected void TweenUpdateMessagePanelGroups(float t)
    {
        // t is split into halves. At t = 0.25 the alpha and frame height are 0.5 and the content
        // is 0. At t = 0.75 both are 1 and the content is at 0.5. Closing runs t from 1 to 0, so
        // the content vanishes before the frame collapses.
        CanvasGroup.alpha = Mathf.Clamp01(t * 2f);
        MessageFrame.localScale = new Vector3(MessageFrame.localScale.x, Mathf.Clamp01(t * 2f), 1f);
        CenterContentGroup.alpha = Mathf.Clamp01(t * 2f - 1f);
    }

}
