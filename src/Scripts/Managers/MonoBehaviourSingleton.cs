using UnityEngine;

/*! \file 
 */
/*! \brief Base of the managers that exist once: the derived Awake sets mInstance before base.Awake().
 * The managers of the scene "UICore" are kept across scene loads by its ScenePersistObject, so that
 * coroutines started on them go on after a Single load.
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

    /*! \brief Called when the object wakes; the derived class sets mInstance first.
     */
    public virtual void Awake() {
    }
}
