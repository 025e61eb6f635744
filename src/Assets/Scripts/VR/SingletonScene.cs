using UnityEngine;

/// <summary>
/// One instance per scene: Instance is set in Awake and cleared when it is destroyed.
/// </summary>
public class SingletonScene<T> : MonoBehaviour where T : MonoBehaviour
{
    public static T Instance { get; private set; }

    public virtual void Awake()
    {
        // The last instance to run Awake replaces any earlier one.
        Instance = this as T;
    }

    protected virtual void OnDestroy()
    {
        // Only the current instance clears it, so destroying a replaced instance leaves the newer
        // one in place.
        if (Instance == this)
            Instance = null;
    }
}
