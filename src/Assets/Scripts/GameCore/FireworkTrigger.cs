using UnityEngine;

/// <summary>
/// Script can be attached to a collider
/// In edit Mode you can place some particle systems as childs
/// on trigger the childs are enabled and they start to fire off
/// </summary>

[RequireComponent(typeof(Collider), typeof(AudioSource))]
public class FireworkTrigger : MonoBehaviour
{

    //Hint: Clips must have "not Force to Mono" Checked to Work
    public AudioClip ClipOnStart;
    protected AudioSource _audioSource;
    protected bool SoundMuted;

    private void Start()
    {
        SoundMuted = GlobalSettings.LoadSoundSettings();

        //Disables All Particle By default
        foreach (Transform t in transform)
            t.gameObject.SetActive(false);
        _audioSource = this.GetComponent<AudioSource>();
        _audioSource.volume = 0.1f;
        _audioSource.playOnAwake = false;
    }

    //On Trigger Enables Child Particles and plays the assigend Clip
    private void OnTriggerEnter(Collider other)
    {
        foreach (Transform t in transform)
            t.gameObject.SetActive(true);

        if ((ClipOnStart) && !SoundMuted)
            _audioSource.PlayOneShot(ClipOnStart);
    }
}
