using System.Collections;
using UnityEngine;

/** \file
*/
/*! \brief A pooled audio player that returns itself to the pool when its clip has ended.
    */
public class AutoDestroyClip : PoolObject
{
    /*! \brief The audio source playing the clip.*/
    public AudioSource audioSource;

    /*! \brief Initializes the pooled object.
        */
    public override void InitPoolObject()
    {
        base.InitPoolObject();
    }
    
    /*! \brief Terminates the pooled object.
       */
   public override void TerminatePoolObject()
   {
        base.TerminatePoolObject();
   }

    /*! \brief Plays a clip and returns to the pool when it has ended.
       *\param[in] position The position to play the clip at.
       *\param[in] clip The clip to play.
       *\param[in] volume The volume.
        *\param[in] pitch The pitch.
        */
       public void Play(Vector3 position, AudioClip clip, float volume, float pitch)
       {
            // apply position, clip, volume and pitch        
            transform.position = position;
            audioSource.clip = clip;
            audioSource.volume = volume;
            audioSource.pitch = pitch;

            // Playback time scales inversely with pitch: a 2 second clip at pitch 2 lasts 1
            // second. Pitch 0 gives an infinite wait, and the object is then never returned.
            var clipLength = clip.length / pitch;

            // play sound and begin self-destruct coroutine        
            audioSource.Play();
            StartCoroutine(DestroyCoroutine(clipLength));
        }

       /*! \brief Returns the object to the pool after a delay.
        * \param[in] time The delay in seconds.
        */
       IEnumerator DestroyCoroutine(float time)
       {
            // WaitForSeconds uses scaled time, so a time scale of 0 holds the object out of the
            // pool.
            yield return new WaitForSeconds(time);
            TakeMeBack();
       }

}
