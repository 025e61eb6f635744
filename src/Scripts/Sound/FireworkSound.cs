using UnityEngine;

/*! \file 
 */
/*! \brief Plays a sound whenever particles of the firework die.*/
[RequireComponent(typeof(AudioSource), typeof(ParticleSystem))]
public class FireworkSound : MonoBehaviour{
    /*! \brief Audio clip played when particles of this effect die.*/    
    public AudioClip OnDeathSound;

    /*! \brief Particle count of the last frame.
    */
    private int _numberOfParticles = 0;
    
    protected ParticleSystem _particleSystem = null;

    /*! \brief The particle system of this game object.
	*/

    public ParticleSystem ParticleSystem{
        get{
            if (_particleSystem == null){
                _particleSystem = GetComponent<ParticleSystem>();
            }
            return _particleSystem;
        }
    }

	/*! \brief Plays the death sound when the particle count has dropped since the last frame.
	*/
	void Update(){
        int particleCount = ParticleSystem.particleCount;
        if (particleCount < _numberOfParticles){
            AudioManager.Instance.Play(OnDeathSound);
        }
        _numberOfParticles = particleCount;
    }
}
