using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps copies of prefabs that went back to the pool, so they are used again instead of new ones.
/// </summary>
public class CObjectPool : MonoBehaviour
{
    public static CObjectPool current;

    private Dictionary<GameObject, GameObject> _prefabOf = new Dictionary<GameObject, GameObject>();
    private List<GameObject> _pooled = new List<GameObject>();

    void Awake()
    {
        current = this;
    }

    /// <summary>
    /// Returns an inactive copy of the prefab.
    /// </summary>
    public GameObject GetObject(GameObject prefab)
    {
        GameObject obj = _pooled.Find(o => _prefabOf[o] == prefab);
        if (obj != null)
        {
            _pooled.Remove(obj);
            return obj;
        }
        obj = Instantiate(prefab);
        obj.SetActive(false);
        _prefabOf[obj] = prefab;
        return obj;
    }

    public void PoolObject(GameObject obj)
    {
        obj.SetActive(false);
        _pooled.Add(obj);
    }
}
