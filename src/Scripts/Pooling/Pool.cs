using System.Collections.Generic;
using UnityEngine;

/*! \file 
 */
/*! \brief A pool of inactive copies of a prefab that are lent out and taken back.
 * */
public class Pool
{
    protected PoolObject _prefab;
    protected Transform _parent;
    protected Stack<PoolObject> _free = new Stack<PoolObject>();

    /*! \brief Creates an empty pool for copies of the prefab under the parent.
     */
    public Pool(PoolObject prefab, Transform parent)
    {
        _prefab = prefab;
        _parent = parent;
    }

    /*! \brief Creates count inactive copies in advance.
     */
    public void PrewarmPool(int count)
    {
        for (int i = 0; i < count; i++)
        {
            ReturnPoolObject(CreatePoolObject());
        }
    }

    /*! \brief Lends a pooled object, creating one if the pool is empty and createIfEmpty is set; null otherwise.
     */
    public PoolObject LendPoolObject(bool activate, bool createIfEmpty)
    {
        PoolObject poolObject = null;
        while (_free.Count > 0 && poolObject == null)
        {
            poolObject = _free.Pop();
        }
        if (poolObject == null)
        {
            if (!createIfEmpty)
            {
                return null;
            }
            poolObject = CreatePoolObject();
        }
        poolObject.Pool = this;
        if (activate)
        {
            poolObject.gameObject.SetActive(true);
        }
        poolObject.InitPoolObject();
        return poolObject;
    }

    /*! \brief Takes an object back (also one that the scene already holds): terminates it and keeps it inactive.
     */
    public void ReturnPoolObject(PoolObject poolObject)
    {
        poolObject.Pool = this;
        poolObject.TerminatePoolObject();
        poolObject.gameObject.SetActive(false);
        poolObject.Transform.SetParent(_parent, false);
        if (!_free.Contains(poolObject))
        {
            _free.Push(poolObject);
        }
    }

    protected PoolObject CreatePoolObject()
    {
        PoolObject poolObject = Object.Instantiate(_prefab, _parent) as PoolObject;
        poolObject.Pool = this;
        return poolObject;
    }
}
