using UnityEngine;

/*! \file 
 */
/*! \brief An object that a Pool lends out and takes back.
 * */
public class PoolObject : MonoBehaviour
{
    /*! \brief The pool this object belongs to.
     */
    public Pool Pool { get; set; }

    protected Transform _transform = null;

    /*! \brief The cached transform.
     */
    public Transform Transform
    {
        get
        {
            if (_transform == null)
            {
                _transform = GetComponent<Transform>();
            }
            return _transform;
        }
    }

    /*! \brief Called when the object is lent out.
     */
    public virtual void InitPoolObject()
    {
    }

    /*! \brief Called when the object goes back to the pool.
     */
    public virtual void TerminatePoolObject()
    {
    }

    /*! \brief Returns this object to its pool.
     */
    public void TakeMeBack()
    {
        if (Pool != null)
        {
            Pool.ReturnPoolObject(this);
        }
    }
}
