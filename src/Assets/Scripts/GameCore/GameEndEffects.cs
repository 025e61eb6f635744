/*
 * Drives the end of the game: each GameEndStep thins the fog a little, and PlayFinalSequence fades
 * in the end music and moves the camera to an end point with iTween. The iTween ValueTo tweens
 * report each value by calling the method named in "onupdate" on this object, which writes it into
 * fog density, a stored colour value or the music volume. Child objects serve as end elements that
 * Start hides.
 */
using UnityEngine;
using System.Collections;
using System;

[RequireComponent(typeof(AudioSource))]
public class GameEndEffects : MonoBehaviour
{
    [Range(1, 30)]
    public float EndSequenceTime = 10.0f;

    [Range(0.001f, 1.0f)]
    public float AfterBreakFogDensityTo = 0.05f;

    [Range(0.001f, 1.0f)]
    public float BeforeBreakDensitySteps = 0.0025f;

    public iTween.EaseType CameraMovementEasing;

    public Camera Camera;
    public Transform CameraEndPoint;

    public AudioClip EndMusic;
    private float _tempColorFrom;
    private AudioSource MusikSource;
    protected bool SoundMuted;
    protected Transform _transform;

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

    /// <summary>
    /// The AudioSource kept here is the one PlayOneShot later uses, so fading its volume fades the
    /// end music.
    /// </summary>
    void Awake()
    {
        if (GetComponent<AudioSource>() == null)
        {
            MusikSource = gameObject.AddComponent<AudioSource>();
        }
        else
        {
            MusikSource = GetComponent<AudioSource>();
        }
    }

    void Start()
    {
        SetActiveEndElements(false);
        SoundMuted = GlobalSettings.LoadSoundSettings();
    }

    public void PlayWaitingForPlayerEndSequence()
    {
    }

    /// <summary>
    /// Waits the same time as the move, so the coroutine ends when the camera arrives.
    /// </summary>
    public IEnumerator GameEndCameraSequence(float time)
    {
        iTween.MoveTo(Camera.gameObject, iTween.Hash("name", "EndCameraSequence", "position",
            CameraEndPoint, "time", time, "easetype", CameraMovementEasing));

        yield return new WaitForSeconds(time);
    }

    public void GameEndStep(int remainingHits, int totalHitsToEndGame)
    {
        // Each call lowers density by BeforeBreakDensitySteps over 0.1 seconds, e.g. 0.05 to
        // 0.0475; the arguments do not affect the step.
        TweenDensity(RenderSettings.fogDensity, RenderSettings.fogDensity - BeforeBreakDensitySteps, 0.1f);
    }

    void TweenDensity(float from, float to, float time = 0.1f)
    {
        iTween.ValueTo(gameObject, iTween.Hash("name", "TweenDensity", "from", from, "to", to, "time", time, "onupdate", "FogDensityChange"));
    }

    void FogDensityChange(float newValue)
    {
        RenderSettings.fogDensity = newValue;
    }

    void TweenColor(float to, float time = 0.1f)
    {
        iTween.ValueTo(gameObject, iTween.Hash("name", "TweenColor", "from", this._tempColorFrom, "to", to, "time", time, "onupdate", "FogColorChange"));
    }

    void FogColorChange(float newValue)
    {
        // Storing the value lets the next TweenColor start where the last one stopped.
        this._tempColorFrom = newValue;
    }

    public void SetActiveEndElements(bool on)
    {
        foreach (Transform t in Transform)
        {
            t.gameObject.SetActive(on);
        }
    }

    public void PlayFinalSequence()
    {
        if (EndMusic && !SoundMuted)
        {
            FadeInMusik(1.0f, EndSequenceTime);
            GetComponent<AudioSource>().PlayOneShot(EndMusic);
        }

        StartCoroutine(GameEndCameraSequence(EndSequenceTime));
    }

    void FadeInMusik(float to, float time = 1.0f)
    {
        // Volume is set to 0 first so nothing plays loud before the first tween update.
        ChangeMusikVolume(0);
        iTween.ValueTo(gameObject, iTween.Hash("name", "FadeInMusik", "from", 0, "to", to, "time", time, "onupdate", "ChangeMusikVolume"));
    }

    void ChangeMusikVolume(float newValue)
    {
        MusikSource.volume = newValue;
    }
}
