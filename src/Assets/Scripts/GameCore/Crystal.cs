/*
 * Drives a crystal through a small state machine: it is launched with a random physics impulse and
 * flies until a countdown ends or its body sleeps. It is then parented to a hover anchor, where
 * the player must tap it a set number of times, and finally moves toward the camera while
 * brightening before handing itself back to the tunnel manager. All transitions go through
 * SwitchState, which ignores a repeat of the current state and any change while the game is
 * ending. A request for None or Initialized resets and deactivates the crystal. One countdown
 * timer is reused, first as the flight timeout and then as the explosion animation clock.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class Crystal : MonoBehaviour
{
    public enum CrystalState
    {
        None,
        Initialized,
        Flying,
        HoveringAndTap,
        Explode,
    }

    [Header("Links")]
    public Camera gameCamera;
    public Transform hoveringPosition;

    public Transform mesh;
    public ParticleSystem sparks;

    protected Transform _transform;
    protected Rigidbody _rigidbody;
    /// <summary>
    /// Shared by flight and explosion; the reset branch sets CountdownTime to flyingTime and the
    /// explosion coroutine sets it to panelFadeTime, each before starting it.
    /// </summary>
    protected CountdownTimer _timer = new CountdownTimer();
    protected CrystalState _state;
    /// <summary>
    /// Set to openTabCount on entering hover, and each tap decrements it until zero; with the
    /// default 5 the sixth tap triggers Explode.
    /// </summary>
    protected int _crystalOpenTaps;
    protected float _spotRotationTimer;
    /// <summary>
    /// Captured on the first reset and restored on later resets, because hovering reparents the
    /// crystal to the hover anchor.
    /// </summary>
    protected Transform _parent;
    /// <summary>
    /// Saved in Awake and restored on reset, because the explosion writes to sharedMaterial, which
    /// changes the material for every renderer that uses it.
    /// </summary>
    protected float _emissionValueSave;
    protected Color _emissionColorSave;

    [Header("Settings")]
    public int openTabCount = 5;
    public float flyingTime = 2;
    public float panelFadeTime = 2;

    public Transform Transform
    {
        get
        {
            if (_transform == null)
            {
                _transform = GetComponent<Transform>();
            }
            return _transform;
        }
    }

    public Rigidbody Rigidbody
    {
        get
        {
            if (_rigidbody == null)
            {
                _rigidbody = GetComponent<Rigidbody>();
            }
            return _rigidbody;
        }
    }

    public CrystalState State
    {
        get { return _state; }
        protected set
        {
            SwitchState(value);
        }
    }

    public void Awake()
    {
        var meshMaterial = mesh.GetComponent<MeshRenderer>().sharedMaterial;

        _emissionColorSave = meshMaterial.color;
        _emissionValueSave = meshMaterial.GetFloat("_Emission");
    }

    protected void SwitchState(CrystalState value)
    {
        if (value != _state)
        {
            // While the game is ending, no transition happens, not even a reset.
            if (GameManager.Instance.State == GameManager.GameState.Ending)
            {
                return;
            }

            // Assigned before the switch so the reset branch can overwrite it with Initialized.
            _state = value;

            switch (_state)
            {
                case CrystalState.Flying:
                    gameObject.SetActive(true);

                    Rigidbody.isKinematic = false;
                    // Random.value lies in 0..1, so the upward impulse ranges from 1 to 3 with a
                    // fixed backward push of -2.5 on z.
                    Rigidbody.AddForce(new Vector3(0.0f, 1.0f + Random.value * 2.0f, -2.5f), ForceMode.Impulse);
                    // The x torque falls in -0.75..-0.25 and the y torque in -0.25..0.25, so the
                    // spin always tips the same way on x.
                    Rigidbody.AddTorque(new Vector3((Random.value - 1.5f) / 2.0f, (Random.value - 0.5f) / 2.0f, 0.0f), ForceMode.Impulse);
                    _timer.Start();
                    break;

                case CrystalState.HoveringAndTap:
                    sparks.Play(true);

                    Rigidbody.isKinematic = true;
                    Transform.parent = hoveringPosition;
                    Transform.rotation = Quaternion.identity;
                    _crystalOpenTaps = openTabCount;

                    PanelManager.Instance.OpenPanelForward("BoosterClaim");

                    // Slides from the current spot to the anchor's origin over one second, because
                    // the crystal is now a child of the anchor.
                    iTween.MoveTo(gameObject, iTween.Hash("position", Vector3.zero,
                        "islocal", true, "time", 1.0f, "oncomplete", "StartWaitForPickup"));

                    break;

                case CrystalState.Explode:

                    StartCoroutine(ExplodeAndGotoBoosterDetail());

                    AudioManager.Instance.PlayCrystalDestroySound();
                    break;

                default:
                    // Handles None and Initialized: rearms the flight timer, restores the parent,
                    // stops physics, sparks and the emission, then hides the object.
                    _timer.CountdownTime = flyingTime;
                    _timer.Reset();

                    if (_parent == null)
                    {
                        _parent = Transform.parent;
                    }
                    else
                    {
                        Transform.parent = _parent;
                    }

                    Rigidbody.velocity = Vector3.zero;
                    Rigidbody.angularVelocity = Vector3.zero;
                    Rigidbody.isKinematic = true;

                    sparks.Stop();

                    SetMaterialParameter(_emissionColorSave, _emissionValueSave);

                    // Forced even when None was requested, so a reset always ends parked in
                    // Initialized.
                    _state = CrystalState.Initialized;

                    gameObject.SetActive(false);

                    break;
            }
        }
    }

    public void StrikeIt()
    {
        SwitchState(CrystalState.Flying);
        AudioManager.Instance.PlayCrystalDropSound();
    }

    public void Reset()
    {
        SwitchState(CrystalState.Initialized);
    }

    public void Update()
    {
        if (_state == CrystalState.HoveringAndTap
            || _state == CrystalState.Explode)
        {
            // Scaled by half the frame time, this spins the mesh at 50, 33 and 40 degrees per
            // second.
            Vector3 rotateBy = new Vector3(100.0f, 66.0f, 80.0f);
            rotateBy *= (Time.deltaTime * 0.5f);
            mesh.Rotate(rotateBy);
        }

        if (_state == CrystalState.Flying)
        {
            _timer.Run(Time.deltaTime);

            // Flight ends at whichever comes first, the timeout or the physics engine putting the
            // body to sleep.
            if (_timer.State == CountdownTimer.TimerState.Finished
                || Rigidbody.IsSleeping())
            {
                SwitchState(CrystalState.HoveringAndTap);
            }
        }
    }

    protected void OnMouseDown()
    {
        if (_state == CrystalState.HoveringAndTap)
        {
            if (_crystalOpenTaps > 0)
            {
                _crystalOpenTaps--;
                iTween.PunchRotation(mesh.gameObject, new Vector3(Random.Range(-45, 45), Random.Range(-45, 45), 0), 0.5f);
                sparks.Emit(50);
                AudioManager.Instance.PlayCrystalTapSound();
            }
            else
            {
                SwitchState(CrystalState.Explode);
            }
        }
    }

    IEnumerator ExplodeAndGotoBoosterDetail()
    {
        _timer.CountdownTime = panelFadeTime;
        _timer.Reset();
        _timer.Start();
        sparks.Play();

        var startPosition = Transform.position;
        // Four fifths of the way to the camera, so the crystal stops 20% short of it.
        var dPosition = (4.0f * (gameCamera.transform.position - Transform.position)) / 5.0f;

        BoosterDetailPanel.GoBackToGameFlag = true;
        // The booster is handed to the detail panel and claimed at the start of the animation,
        // before the panel opens.
        BoosterDetailPanel.currentBooster = GameManager.Instance.GameCore.GameActionElements.UnclaimedBooster;

        GameManager.Instance.GameCore.GameActionElements.UnclaimedBooster.Claim();

        GameManager.Instance.GameCore.GameActionElements.UnclaimedBooster = null;

        // Each frame, Progress01 drives the position, the colour toward white and the emission
        // toward 10 together.
        while (_timer.State != CountdownTimer.TimerState.Finished)
        {
            _timer.Run(Time.deltaTime);
            Transform.position = startPosition + dPosition * _timer.Progress01;
            SetMaterialParameter(Color.Lerp(_emissionColorSave, Color.white, _timer.Progress01),
                Mathf.Lerp(_emissionValueSave, 10.0f, _timer.Progress01));
            yield return new WaitForEndOfFrame();
        }

        PanelManager.Instance.OpenPanelForward("BoosterInfoDetail");
        TunnelManager.Instance.ReturnCrystal(this);
    }

    protected void SetMaterialParameter(Color color, float emission)
    {
        var meshRenderer = mesh.GetComponent<MeshRenderer>();
        var material = meshRenderer.sharedMaterial;
        material.color = color;
        material.SetFloat("_Emission", emission);
    }

    protected virtual void OnCollisionEnter(Collision collision)
    {
        // Bounce volume or pitch can scale with the impact speed and the crystal's mass.
        AudioManager.Instance.PlayCrystalBounceSound(collision.transform.position, collision.relativeVelocity.magnitude, Rigidbody.mass);
    }
}
