using UnityEngine;

/// <summary>
/// The first instance survives scene loads; a copy that arrives with a newly loaded scene is handed over to DestroyThisCopy.
/// </summary>
public class SingletonSceneHandover<T> : SingletonScene<T> where T : MonoBehaviour
{
    public override void Awake()
    {
        // A different existing instance means this object came with a newly loaded scene.
        if (Instance != null && Instance != this)
        {
            DestroyThisCopy();
            return;
        }
        base.Awake();
        // Keeps this first instance alive across later scene loads.
        DontDestroyOnLoad(gameObject);
    }

    public virtual void DestroyThisCopy()
    {
        DestroyImmediate(gameObject);
    }
}
