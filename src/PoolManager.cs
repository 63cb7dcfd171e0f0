/*
 * Reuses instantiated copies of prefabs instead of creating a new one per spawn. Each copy's
 * PoolObject Key holds its source prefab's instance ID. SpawnObject reactivates an inactive copy
 * with that key, or instantiates and registers a new one when none is free, so the pool only
 * grows. Start sets Instamce and creates the list, so spawning needs Start to have run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class PoolManager : MonoBehaviour
{
    /// <summary>
    /// Static access point set in Start, where the last PoolManager to start replaces any earlier
    /// one.
    /// </summary>
    public static PoolManager Instamce = null;
    public PoolObject LastUsedObject { set; get; }
    private List<PoolObject> m_pool = null;

    public enum ePoolType
    {
        OBJECT, PARTICLE, NGUI, TRAIL, NONE = 999
    }

    private void Start()
    {
        Instamce = this;

        if(null == m_pool)
        {
            m_pool = new List<PoolObject>();
        }
    }

    private void Update()
    {

    }

    public void SpawnObject(GameObject _objectToSpawn, Vector3 _spawnPos, GameObject _parent = null, bool freezeRotation = false, bool freezePosition = false, float _duration = 0, Vector3? _offset = null)
    {
        if(null == _objectToSpawn)
        {
            return;
        }

        // Example: with two copies of a prefab still active, no copy is free, so a third is
        // instantiated. Once one deactivates, the next spawn reuses it.
        PoolObject l_obj = PoolContains(_objectToSpawn);

        if(l_obj)
        {
            l_obj.Allocate( _spawnPos, _parent, _duration);
        }
        else
        {
            l_obj = AddToPool(_objectToSpawn);
            l_obj.Allocate( _spawnPos, _parent, _duration);
        }
        
        if(l_obj)
        {
            LastUsedObject = l_obj;
        }
        else
        {
            Debug.LogError("pool can't be created");
        }
    }

    //Add to the pool list.
    private PoolObject AddToPool(GameObject _object)
    {
        GameObject obj = (GameObject)GameObject.Instantiate( _object,_object.transform.localPosition,_object.transform.localRotation);
        PoolObject l_pool = obj.GetComponent<PoolObject>();

        if(l_pool)
        {
            m_pool.Add(l_pool);
        }
        else
        {
         l_pool = obj.AddComponent<PoolObject>();
         m_pool.Add(l_pool);
        }

        // The key is the source prefab's ID, not the copy's, so lookups by prefab match every
        // copy. Init also deactivates the copy before Allocate turns it on.
        l_pool.Init(_object.GetInstanceID());
        return l_pool;
    }

    private void  AllocateFromPool(PoolObject _pool)
    {
    }

    //shouldn't be costly.
    private PoolObject PoolContains(GameObject _obect)
    {
        for (int i = 0; i < m_pool.Count; ++i)
        {            
            if (_obect.GetInstanceID() == m_pool[i].Key)
            {
                if(m_pool[i].IsAvailable())
                {
                    return m_pool[i];
                }
            }
        }
        return null;
    }

    //Disable specific Pool Object
    public void DisableSpecificPoolObject(GameObject _obj)
    {
        for (int i = 0; i < m_pool.Count; ++i)
        {
            // Matching is by source prefab, so every copy is hidden, whether in use or not. The
            // transform is not restored the way ResetObject does.
            if (_obj.GetInstanceID() == m_pool[i].Key)
            {
                m_pool[i].GetComponent<PoolObject>().SetActiveObject(false);
            }
        }
    }
}
