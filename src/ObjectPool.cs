/*
 * Caches GameObjects in lists keyed by name. GetObj takes the first cached object under a name, or
 * else instantiates the Resources prefab of that name and renames it to the key. RecyleObj files
 * an object under its current name and hides it by scaling it to zero, and GetObj later restores
 * scale one. Because lookups use obj.name, an object must keep the name that GetObj gave it to
 * return to the right list.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool
{
    private static ObjectPool instance;

    public static ObjectPool Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new ObjectPool();
            }
            return instance;
        }
    }

    /// <summary>
    /// 池子，就是一个变量，用来缓存对象
    /// </summary>
    private Dictionary<string, List<GameObject>> Pool = new Dictionary<string, List<GameObject>>();

    /// <summary>
    /// 获取对象
    /// </summary>
    /// <returns></returns>
    public GameObject GetObj(string name, Vector3 pos, Transform parent)
    {
        GameObject obj;
        // Both checks are needed, because a key stays in the dictionary after its list has been
        // emptied.
        if (Pool.ContainsKey(name) && Pool[name].Count > 0)
        {
            
            //有对应的对象池
            obj = Pool[name][0];
            obj.transform.SetParent(parent);
            obj.transform.localScale = Vector3.one;
            obj.transform.position = pos;
            // The object is removed from the list so that it cannot be handed out twice.
            Pool[name].Remove(obj);
        }
        else
        {
            //没有对应的对象池
            GameObject prefab = Resources.Load(name) as GameObject;
            // If no prefab matches the name, Resources.Load returns null and Instantiate throws.
            obj = GameObject.Instantiate(prefab);
            obj.transform.SetParent(parent);
           // Renaming drops Unity's "(Clone)" suffix, so RecyleObj files the object under the same
           // key GetObj uses.
           obj.transform.name = name;
            obj.transform.position = pos;
            obj.transform.localScale = Vector3.one;
        }
        return obj;
    }

    /// <summary>
    /// 回收对象
    /// </summary>
    public void RecyleObj(GameObject obj)
    {
        string name = obj.name;
        
        if (Pool.ContainsKey(name))
        {
            Pool[name].Add(obj);
        }
        else
        {
            List<GameObject> objs = new List<GameObject>();
            objs.Add(obj);
            Pool.Add(name, objs);
        }   
        // The object stays active, so its components keep running while it is hidden.
        obj.transform.localScale = Vector3.zero;
    }

    public void Reset()
    {
        // Only the lists are dropped. Pooled objects stay in the scene at zero scale and are no
        // longer reachable through the pool.
        Pool = new Dictionary<string, List<GameObject>>();
    }
}
