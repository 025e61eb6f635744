using UnityEngine;

/*! \file 
 */
/*! \brief A pool of audio players.
 * */
public class AudioPool : MonoBehaviour
{
    /*! \brief The number of audio players created in the pool.*/
    public int maxAudioPlayers = 32;

    /*! \brief The prefab cloned into the pool.*/
    public AutoDestroyClip audioPlayerPrefab;
    

    protected Pool _pool = null;
    protected Transform _transform = null;
    public Transform Transform{
        get{
                if (_transform == null){
                    _transform = GetComponent<Transform>();
                }
                return _transform;            
        }
    }
 
    public void Start(){
        _pool = new Pool(audioPlayerPrefab, Transform);
        _pool.PrewarmPool(maxAudioPlayers);
    }

    /*! \brief Play a clip at a position with a pooled audio player.
     */
    public void Play(Vector3 position, AudioClip clip, float volume = 1, float pitch = 1){
        AutoDestroyClip myAudio = _pool.LendPoolObject(true, false) as AutoDestroyClip;
        if(myAudio != null){
            myAudio.Play(position, clip, volume, pitch);
        }
    }

}
