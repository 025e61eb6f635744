/*
 * Base class for UI panels that tracks whether a panel is open, hidden or closed, and animates the
 * changes between these states. Start fits the panel to its canvas, looks for children named
 * "Top", "Center" and "Bottom", and registers the panel with the PanelManager. Open, Hide and
 * Close set State first and then animate. If all three children were found, the panel slides the
 * top and bottom groups and fades the center group; otherwise it fades the root CanvasGroup. The
 * two coroutines let callers wait until the panel's iTween animations are over, and
 * DisablePanelDelayed then also deactivates the panel.
 */
using System;
using System.Collections;
using System.Linq;

using UnityEngine;

[RequireComponent(typeof(CanvasGroup))]
public class PanelBase : MonoBehaviour
{
    public enum PanelState
    {
        Closed,
        Open,
        Hidden
    }

    private PanelState state = PanelState.Closed;
    public PanelState State
    {
        get
        {
            return state;
        }
        protected set
        {
            // The setter only activates the GameObject. Setting Closed or Hidden leaves it active,
            // and DisablePanelDelayed deactivates it once the panel's tweens have finished.
            if (value == PanelState.Open)
                gameObject.SetActive(true);

            state = value;
        }
    }

    protected RectTransform TopContentGroup;
    protected CanvasGroup CenterContentGroup;
    protected RectTransform BottomContentGroup;

    private Canvas _parentCanvas;
    protected Canvas ParentCanvas
    {
        get
        {
            if (_parentCanvas == null)
                _parentCanvas = GetComponentInParent<Canvas>();

            return _parentCanvas;
        }
    }

    private CanvasGroup _canvasGroup;
    protected CanvasGroup CanvasGroup
    {
        get
        {
            if (_canvasGroup == null)
                _canvasGroup = GetComponent<CanvasGroup>();

            return _canvasGroup;
        }
    }


    // transition durations — default values
    protected float OpeningTransitionDuration = 0.7f;
    protected float ClosingTransitionDuration = 0.7f;
    protected float HidingTransitionDuration = 0.7f;

    protected virtual void Start()
    {
        AdaptSizeToParentCanvas();

        // FindChild returns null if the child is missing, and the "as" cast gives null if the
        // child is not a RectTransform. Either null switches every transition to the root fade.
        TopContentGroup = transform.FindChild("Top") as RectTransform;

        Transform centerTransformChild = transform.FindChild("Center");
        if (centerTransformChild != null)
            CenterContentGroup = centerTransformChild.GetComponent<CanvasGroup>();

        BottomContentGroup = transform.FindChild("Bottom") as RectTransform;

        MonoBehaviourSingleton<PanelManager>.Instance.RegisterPanel(this);

        ((RectTransform)transform).anchoredPosition = Vector2.zero;
    }

    protected virtual void Update()
    {
        // Every panel checks for Escape itself, and subclasses override BackPressed to decide what
        // going back means.
        if (Input.GetKeyDown(KeyCode.Escape))
            BackPressed();
    }

    protected virtual void OnDestroy()
    {
        PanelManager panelManager = MonoBehaviourSingleton<PanelManager>.Instance;
        // The manager can already be gone, for example while the application is shutting down.
        if (panelManager != null)
            panelManager.UnregisterPanel(gameObject.name);
    }

    public virtual void BackPressed()
    {
    }

    public virtual void Open(bool animated)
    {
        State = PanelState.Open;

        if (TopContentGroup == null || CenterContentGroup == null || BottomContentGroup == null)
        {
            TransitionByRootGroupFade(animated, 0f, 1f, OpeningTransitionDuration);
        }
        else
        {
            TransitionByContentGroups(animated, state, OpeningTransitionDuration);
        }
    }

    public virtual void Hide(bool animated)
    {
        State = PanelState.Hidden;

        if (TopContentGroup == null || CenterContentGroup == null || BottomContentGroup == null)
        {
            TransitionByRootGroupFade(animated, 1f, 0f, HidingTransitionDuration);
        }
        else
        {
            TransitionByContentGroups(animated, state, HidingTransitionDuration);
        }
    }

    public virtual void Close(bool animated)
    {
        State = PanelState.Closed;

        if (TopContentGroup == null || CenterContentGroup == null || BottomContentGroup == null)
        {
            TransitionByRootGroupFade(animated, 1f, 0f, ClosingTransitionDuration);
        }
        else
        {
            TransitionByContentGroups(animated, state, ClosingTransitionDuration);
        }
    }

    private void TransitionByContentGroups(bool animated, PanelState toState, float duration)
    {
        // When opening, the tween runs t from 0 to 1; when hiding or closing it runs from 1 to 0.
        float from = (toState == PanelState.Open) ? 0f : 1f;
        float to = (toState == PanelState.Open) ? 1f : 0f;

        if (animated)
        {
            // Stopping the tween with this name first lets a new transition replace one that is
            // still running, so the two do not fight over the same properties.
            iTween.StopByName(gameObject, "TransitionByContentGroups");
            TweenUpdateContentGroups(from);

            // iTween calls "onupdate" by method name on the target, so renaming
            // TweenUpdateContentGroups would silently stop this animation.
            iTween.ValueTo(gameObject, iTween.Hash(
                "name", "TransitionByContentGroups",
                "from", from,
                "to", to,
                "time", duration,
                "easetype", iTween.EaseType.easeOutExpo,
                "onupdatetarget", gameObject,
                "onupdate", "TweenUpdateContentGroups"
                ));
        }
        else
        {
            TweenUpdateContentGroups(to);
        }
    }

    private void TransitionByRootGroupFade(bool animated, float fromAlpha, float toAlpha, float duration)
    {
        if (animated)
        {
            iTween.StopByName(gameObject, "TransitionByRootGroupFade");
            TweenUpdateRootAlpha(fromAlpha);

            // "from" reads CanvasGroup.alpha, which the line above has just set to fromAlpha.
            iTween.ValueTo(gameObject, iTween.Hash(
                "name", "TransitionByRootGroupFade",
                "from", CanvasGroup.alpha,
                "to", toAlpha,
                "time", duration,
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

    protected void TweenUpdateRootPosition(Vector2 position)
    {
        ((RectTransform)transform).anchoredPosition = position;
    }

    protected void TweenUpdateRootAlpha(float alpha)
    {
        CanvasGroup.alpha = alpha;
    }

    protected void TweenUpdateContentGroups(float t)
    {
        // With t = 0 the top group's pivot y is 0, the bottom group's is 1 and the center is
        // invisible; with t = 1 these are reversed and the center is fully opaque. With t = 0.5
        // both pivots are 0.5 and the center alpha is 0.5.
        TopContentGroup.pivot = new Vector2(TopContentGroup.pivot.x, Mathf.Lerp(0f, 1f, t));

        CenterContentGroup.alpha = t;
        BottomContentGroup.pivot = new Vector2(BottomContentGroup.pivot.x, Mathf.Lerp(1f, 0f, t));
    }

    /// <summary>
    /// The ContextMenu attribute also makes this method available from the component's menu in the
    /// Unity inspector.
    /// </summary>
    [ContextMenu("Fit Size to Canvas")]
    protected void AdaptSizeToParentCanvas()
    {
        if (ParentCanvas == null)       // try fallback on first call..
        {
            // The fallback takes the first Canvas on the same layer as this panel, whatever its
            // place in the hierarchy.
            _parentCanvas = FindObjectsOfType<Canvas>().Where(canv => (canv.gameObject.layer == gameObject.layer)).FirstOrDefault();
        }

        if (ParentCanvas != null)
            ((RectTransform)transform).sizeDelta = ((RectTransform)ParentCanvas.transform).sizeDelta;
        else
            Debug.LogError("Panel cannot scale to screen size, Canvas not found in parent.");
    }

    public IEnumerator DisablePanelDelayed(EventHandler panelTransitionEnded)
    {
        bool closedStateReached = false;

        while (!closedStateReached)
        {
            try
            {
                // This polls once per frame until no iTween animation remains on this GameObject.
                if (iTween.Count(gameObject) == 0)
                    closedStateReached = true;
            }
            catch
            {
                closedStateReached = true;

                // If iTween throws, the handler gets a null sender, and OnPanelClosed, the
                // unloading and the deactivation are all skipped.
                panelTransitionEnded(null, null);

                yield break;
            }
            yield return new WaitForEndOfFrame();
        }

        panelTransitionEnded(this, null);

        OnPanelClosed();

        Resources.UnloadUnusedAssets();
        System.GC.Collect();

        gameObject.SetActive(false);
    }

    public IEnumerator ScheduleTransitionEnd(PanelState endState, EventHandler transitionEndedHandler)
    {
        // This waits until the panel's tweens have finished and then notifies the caller, but
        // unlike DisablePanelDelayed it leaves the panel active.
        while (iTween.Count(gameObject) > 0)
            yield return null;

        transitionEndedHandler(this, null);
    }

    public virtual void OnPanelOpening()
    {
    }

    public virtual void OnPanelClosed()
    {
    }
}
