using UnityEngine;

/*! \file 
 */
/*! \brief Base of the managers that exist once: the derived Awake sets mInstance before base.Awake().
 * The instance survives scene loads, so that coroutines started on it go on after a Single load.
 * */
public class MonoBehaviourSingleton<T> : MonoBehaviour where T : MonoBehaviour {

    /*! \brief The instance, set by the derived class's Awake.
     */
    protected static T mInstance;

    /*! \brief The instance, or null when there is none.
     */
    public static T Instance {
        get {
            return mInstance;
        }
    }

    /*! \brief Keeps the instance's root across scene loads.
     */
    public virtual void Awake() {
        DontDestroyOnLoad(transform.root.gameObject);
    }
}
