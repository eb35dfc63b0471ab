// Stand-in for the object pool extensions (outside code): a pool of inactive copies per prefab.
using System.Collections.Generic;
using UnityEngine;

public static class ObjectPoolExtensions
{
    static readonly Dictionary<GameObject, Stack<GameObject>> pools = new Dictionary<GameObject, Stack<GameObject>>();
    static readonly Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();

    public static void CreatePool<T>(T prefab) where T : Component
    {
        if (!pools.ContainsKey(prefab.gameObject)) pools[prefab.gameObject] = new Stack<GameObject>();
    }

    /// <summary>A pooled copy or a new one, named as its prefab, under parent, active.</summary>
    public static T Get<T>(T prefab, Transform parent) where T : Component
    {
        CreatePool(prefab);
        Stack<GameObject> pool = pools[prefab.gameObject];
        GameObject go = null;
        while (go == null && pool.Count > 0) go = pool.Pop();
        if (go == null)
        {
            go = (GameObject)Object.Instantiate(prefab.gameObject, prefab.transform.position, Quaternion.identity);
            prefabOf[go] = prefab.gameObject;
        }
        go.name = prefab.name;
        go.transform.parent = parent;
        go.SetActive(true);
        return go.GetComponent<T>();
    }

    /// <summary>Back to its pool, inactive and out of its parent; an object from no pool is destroyed.</summary>
    public static void Recycle<T>(this T obj) where T : Component
    {
        GameObject go = obj.gameObject;
        if (!prefabOf.TryGetValue(go, out GameObject prefab)) { Object.Destroy(go); return; }
        go.SetActive(false);
        go.transform.parent = null;
        if (!pools[prefab].Contains(go)) pools[prefab].Push(go);
    }
}
