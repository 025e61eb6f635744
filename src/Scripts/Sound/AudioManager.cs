using UnityEngine;

/*! \file 
 */
/*! \brief Plays the game's sound effects through audio pools.
 * */
public class AudioManager : MonoBehaviour
{

    /*! \brief The audio manager in the scene, found on first use.
 */
    public static AudioManager Instance{
        get{
            if(mInstance == null){
                mInstance = FindObjectOfType(typeof(AudioManager)) as AudioManager;
            }
            return mInstance;
        }
    }

    /*! \brief The cached audio manager instance.
     */
    private static AudioManager mInstance = null;

    /*! \brief Pitch of the last varied sound.
        */
    private float _tempPitch = 1f;

    /*! \brief Volume of the last varied sound.
        */
    private float _tempVolume = 1f;

    /*! \brief Sounds of the tools, indexed by tool type.
    */
    public AudioClip[] toolSounds;

    /*! \brief Background noise clip.
   */
    public AudioClip backgroundNoise;

    /*! \brief Sound of a stone hitting something.
   */
    public AudioClip stoneSound;

    /*! \brief Sound of a dropping crystal.
   */
    public AudioClip crystalDropSound;

    /*! \brief Sound of a bouncing crystal.
   */
    public AudioClip crystalBounceSound;

    /*! \brief Sound of taking a crystal.
   */
    public AudioClip crystalTakeSound;

    /*! \brief Sound of tapping a crystal.
   */
    public AudioClip crystalTapSound;

    /*! \brief Sound of a destroyed crystal.
   */
    public AudioClip crystalDestroySound;

    

    /*! \brief Gravel sound.
   */
    public AudioClip gravelSound;

    /*! \brief Sound of a purchase.
   */
    public AudioClip buySound;


    /*! \brief Audio pool for general sounds.
   */
    public AudioPool audioPool;

    /*! \brief Audio pool for stone and crystal impact sounds.
   */
    public AudioPool stoneAudioPool;

    /*! \brief Audio source playing the background noise.
   */
    public AudioSource BackgroundSound;

    

    /*! \brief Loads the sound settings.
     */
    private void Awake()
    {
        // initialize sound settings
        GlobalSettings.LoadSoundSettings();
    }

    /*! \brief Starts the background noise unless sound is muted.
    */
    public void StartAudio()
    {
        if (!GlobalSettings.SoundIsMuted)
            StartBackgroundNoise();
    }

    /*! \brief Stops the background noise.
     */
    public void StopAudio()
    {
        StopBackgroundNoise();
    }

    /*! \brief Play the sound of a tool with a random pitch and volume.
        * \param[in] toolType The tool type selecting the sound.
        */
    public void PlayToolSound(ToolType toolType)
    {
        AudioClip myClip = toolSounds[Mathf.Clamp((int)toolType, 0, toolSounds.Length - 1)];
        if (myClip != null)
        {
           
            // random pitch and volume variation
            _tempPitch = Random.Range(0.9f, 1.1f);
            _tempVolume = Random.Range(0.8f, 1.0f);
            PlaySoundOnPosition(myClip, audioPool, _tempVolume, _tempPitch);
        }
    }

    /*! \brief Play the stone sound if the stone is fast enough.
        * \param[in] position The position of the stone.
        * \param[in] velocity The speed of the stone; sets the volume.
        * \param[in] mass The mass of the stone; sets the pitch.
        */
    public void PlayStoneSound(Vector3 position, float velocity, float mass){
        if(velocity>0.2){
            AudioClip myClip = stoneSound;
            if (myClip != null){
                _tempPitch = Mathf.Max(1f-2f*mass, 0.3f);
                _tempVolume = Mathf.Max(velocity / 4f , 0.3f);
                PlaySoundOnPosition(myClip, stoneAudioPool, _tempVolume, _tempPitch);
            }
        }
    }

    /*! \brief Start the background noise.
        */
    public void StartBackgroundNoise()
    {
        BackgroundSound.Play();
    }

    /*! \brief Stop the background noise.
        */
    public void StopBackgroundNoise()
    {
        BackgroundSound.Stop();
    }

    /*! \brief Play the gravel sound.
    */
    public void PlayGravelSound()
    {
        AudioClip myClip = gravelSound;
        if (myClip != null)
        {
            PlaySoundOnPosition(myClip, audioPool);
        }
    }

    /*! \brief Play the crystal drop sound.
    */
    public void PlayCrystalDropSound()
    {
        AudioClip myClip = crystalDropSound;
        if (myClip != null)
        {
            PlaySoundOnPosition(myClip, audioPool);
        }
    }

    /*! \brief Play any clip from the audio pool.
    */    
    public void Play(AudioClip clip){
        if (clip != null)
        {
            PlaySoundOnPosition(clip, audioPool);
        }
    }

    /*! \brief Play the crystal bounce sound if the crystal is fast enough.
      * \param[in] position The position of the crystal.
      * \param[in] velocity The speed of the crystal; sets the volume.
      * \param[in] mass The mass of the crystal; sets the pitch.
    */
    public void PlayCrystalBounceSound(Vector3 position, float velocity, float mass){
        if(velocity>0.2){
            AudioClip myClip = crystalBounceSound;
            if (myClip != null){
                _tempPitch = Mathf.Max(1f-2f*mass, 0.3f);
                _tempVolume = Mathf.Max(velocity / 4f , 0.3f);
                PlaySoundOnPosition(myClip, stoneAudioPool, _tempVolume, _tempPitch);
            }
        }
    }

    /*! \brief Play the sound of taking a crystal.
    */
    public void PlayCrystalTakeSound()
    {
        AudioClip myClip = crystalTakeSound;
        if (myClip != null)
        {
            PlaySoundOnPosition(myClip, audioPool);
        }
    }

    /*! \brief Play the sound of tapping a crystal with a random pitch and volume.
    */
    public void PlayCrystalTapSound()
    {
        AudioClip myClip = crystalTapSound;
        if (myClip != null)
        {

            _tempPitch = Random.Range(0.7f, 1.3f);
            _tempVolume = Random.Range(0.8f, 1.0f);
            PlaySoundOnPosition(myClip, audioPool, _tempVolume, _tempPitch);
        }
    }

    /*! \brief Play the crystal destroyed sound.
    */
    public void PlayCrystalDestroySound()
    {
        AudioClip myClip = crystalDestroySound;
        if (myClip != null)
        {
            PlaySoundOnPosition(myClip, audioPool);
        }
    }

    /*! \brief Buy sound.
     * */
    public void PlayBuySound()
    {
        AudioClip myClip = buySound;
        if (myClip != null)
        {
            PlaySoundOnPosition(myClip, audioPool);
        }
    }
    

    /*! \brief Play a clip from a pool at this object's position unless sound is muted.
        * */
    private void PlaySoundOnPosition(AudioClip clip, AudioPool pool, float volume = 1, float pitch = 1){
        if (!GlobalSettings.SoundIsMuted)
            pool.Play(transform.position, clip, volume, pitch);
    }
}
