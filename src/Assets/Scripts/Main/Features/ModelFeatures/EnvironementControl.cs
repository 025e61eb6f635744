/*
 * Switches a terrain model between two looks. Closed uses an opaque cap. Open uses a glass cap,
 * the inner mesh and a route line. The static OnGBTPoiOpen and OnGBTPoiClosing calls only set
 * request flags on the singleton, and Update turns those flags into state machine requests,
 * retrying next frame if a request is refused. Each transition runs a tween built by CreateTween,
 * while the start and end callbacks switch renderers and materials around it. The cap fade is read
 * from and written to the glass material's _TextureFade value, so a reversed transition continues
 * from the current fade.
 */
using System;
using System.Linq;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EnvironementControl : MonoBehaviourSingleton<EnvironementControl> {
    
    public MeshRenderer CapMeshRenderer;
    public MeshRenderer InnerMeshRenderer;
    public PathToVectorLine GBTLine;
    public Material TerrainMaterial;
    public Material TerrainMaterialGlas;

    protected GenericStateMachine _stateMachine;
    protected Tween _fadeTween;
    protected bool _requestOpen = false;
    protected bool _requestClose = false;
    /// <summary>
    /// Id of the point of interest that is currently open; null means none is open.
    /// </summary>
    protected string _openPoiId;

    protected const int STATE_CLOSED = 0;
    protected const int STATE_OPEN = 1;
    protected const string ShaderFadeParameter = "_TextureFade";
    protected const float FadeTimeIn = 1.0f;
    protected const float FadeTimeOut = .5f;

    public override void Awake() {
        mInstance = this;
        base.Awake();
        _stateMachine = new GenericStateMachine(OnInitStateMachine, OnStateChangeStarted, OnStateChangeEnded);

        GenericState open = _stateMachine.AddState(STATE_OPEN, "Open");
        GenericState close = _stateMachine.AddState(STATE_CLOSED, "Closed");
        open.AddTransition(close, new DynamicTweenTransition(CreateTween, string.Empty, 0.8f));
        close.AddTransition(open, new DynamicTweenTransition(CreateTween, string.Empty, 0.8f));

        _stateMachine.RequestStateChange(STATE_CLOSED);
    }

    /// <summary>
    /// Sets a state's look without tweening. Both branches leave the cap fade at 1. Line alpha,
    /// renderers and cap material change only when GBTLine is assigned.
    /// </summary>
    protected void OnInitStateMachine(GenericState state) {
        if (state.Id == STATE_OPEN) {
            FadeCap(1f);
            if (GBTLine != null) {
                GBTLine.FadeLineAlpha(1);
                GBTLine.enabled = true;
                InnerMeshRenderer.enabled = true;
                CapMeshRenderer.sharedMaterial = TerrainMaterialGlas;
            }
        } else {
            FadeCap(1f);
            if (GBTLine != null) {
                GBTLine.FadeLineAlpha(0);
                GBTLine.enabled = false;
                InnerMeshRenderer.enabled = false;
                CapMeshRenderer.sharedMaterial = TerrainMaterial;
            }
        }
    }

    /// <summary>
    /// Before the tween, opening shows the inner mesh, line and glass material so the fade is
    /// visible. Closing re-enables the cap renderer so it can fade back in.
    /// </summary>
    protected void OnStateChangeStarted(GenericState from, GenericState to) {
        if (to.Id == STATE_OPEN) {
            if (InnerMeshRenderer != null) {
                InnerMeshRenderer.enabled = true;
            }
			
            if (GBTLine != null) {
                GBTLine.enabled = true;
            }

            CapMeshRenderer.sharedMaterial = TerrainMaterialGlas;
        }

        if (to.Id == STATE_CLOSED) {
            CapMeshRenderer.enabled = true;
        }
    }

    /// <summary>
    /// After the tween, closing hides the inner mesh and line and restores the opaque material, and
    /// opening hides the cap renderer.
    /// </summary>
    protected void OnStateChangeEnded(GenericState from, GenericState to) {
        if (to.Id == STATE_CLOSED) {
            if (GBTLine != null) {
			    GBTLine.enabled = false;
            }
            if (InnerMeshRenderer != null) {
                InnerMeshRenderer.enabled = false;
            }
			
            CapMeshRenderer.sharedMaterial = TerrainMaterial;
        }

        if (to.Id == STATE_OPEN) {
            CapMeshRenderer.enabled = false;
        }
    }

    protected Tween CreateTween(int from, int to) {
        Sequence seq = DOTween.Sequence();
        float fade = Mathf.Clamp01(GetCapFade());		//fade back to clear in if we are half way through fading the other way (easier transitions)

        if (to == STATE_CLOSED) {
            // Example: closing from fade 0.4 takes (1 - 0.4) * 0.5 = 0.3 s for the cap, while the
            // line fades out over 0.18 s.
            float fadeTime = (1.0f - fade) * FadeTimeOut;		//figure out how much time to transition
            if (GBTLine != null) {
                seq.Join(DOVirtual.Float(GBTLine.GetLineAlpha(), 0, fadeTime * 0.6f, GBTLine.FadeLineAlpha).SetEase(Ease.Linear));
            }
            seq.Join(DOVirtual.Float(fade, 1, fadeTime, FadeCap).SetEase(Ease.Linear));
        } else {
            // Example: opening from fade 1 takes 1.0 s. The cap fades from 1 to 0, and the line
            // starts at 0.2 s and runs 0.8 s, so both finish together.
            float fadeTime = fade * FadeTimeIn;		//figure out how much time to transition
            seq.Join(DOVirtual.Float(fade, 0, fadeTime, FadeCap).SetEase(Ease.Linear));
            if (GBTLine != null) {
                seq.Insert(fadeTime * 0.2f, DOVirtual.Float(GBTLine.GetLineAlpha(), 1, fadeTime * 0.8f, GBTLine.FadeLineAlpha).SetEase(Ease.Linear));
            }
        }


        return seq;
    }

    public static void OnGBTPoiOpen(string poiId) {
        EnvironementControl ec = EnvironementControl.Instance;
        if (ec != null) {
            // Only the first open raises a request; opening another point while one is open just
            // replaces the id.
            if (ec._openPoiId == null) {
                ec._requestOpen = true;
            }
            ec._openPoiId = poiId;
        }
    }

    public static void OnGBTPoiClosing(string poiId) {
        EnvironementControl ec = EnvironementControl.Instance;
        // Closing is ignored unless it names the point that is currently open.
        if (ec != null && ec._openPoiId != null && ec._openPoiId.Equals(poiId)) {
            ec._requestClose = true;
            ec._openPoiId = null;
        }
    }

    // Update is called once per frame
    public void Update() {
        if (_requestOpen) {
            // A pending open cancels a close raised in the same frame.
            _requestClose = false;
            if (_stateMachine.IsInStateOrInTransitionTo(STATE_CLOSED)) {
                // If the state machine refuses the change, the flag stays set and the request is
                // retried next frame.
                _requestOpen = !_stateMachine.RequestStateChange(STATE_OPEN);
            } else {
                // Already open or opening, so the request is dropped.
                _requestOpen = false;
            }
        }

        if (_requestClose) {
            if (_stateMachine.IsInStateOrInTransitionTo(STATE_OPEN)) {
                _requestClose = !_stateMachine.RequestStateChange(STATE_CLOSED);
            } else {
                _requestClose = false;
            }
        }
    }

    public float GetCapFade() {
        return TerrainMaterialGlas.GetFloat(ShaderFadeParameter);
    }

    public void FadeCap(float t) {
        // Keeps the shader value in 0..1 even when a tween or caller passes a value outside that
        // range.
        t = Mathf.Clamp01(t);
        TerrainMaterialGlas.SetFloat(ShaderFadeParameter, t);
    }
}
