/*! \file 
 */
/*! \brief One instance of a plain class, created on first use.
 * */
public class Singleton<T> where T : class, new() {

    private static T mInstance;

    /*! \brief The instance, created on first use.
     */
    public static T Instance {
        get {
            if (mInstance == null) {
                mInstance = new T();
            }
            return mInstance;
        }
    }
}
