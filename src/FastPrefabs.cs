/*
 * Stores bools and floats in PlayerPrefs, writing a default the first time a missing key is read,
 * and pools GameObjects by name. The static Things list holds one ThingsList per name. Get takes
 * an object from that name's queue or clones the list's template. Save deactivates an object and
 * queues it under the Stay object of the Things instance that was current when that name's list
 * was created. Saving therefore needs a Things component enabled beforehand, while getting from an
 * empty pool does not touch it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class prefabs : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Setbool(string name, bool values)
    {

    }
}

[Serializable]
public class databool
{

    public bool Item
    {
        get
        {
            // Any stored value other than 1 reads as false, so a stored 2 gives false.
            if (PlayerPrefs.HasKey(name))
            {
                if (PlayerPrefs.GetInt(name) != 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
            else
            {
                // A missing key is first written from normalvalues and then read back, so later
                // reads see the same default.
                PlayerPrefs.SetInt(name, normalvalues ? 1 : 0);
                if (PlayerPrefs.GetInt(name) != 1)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }
        set
        {
            PlayerPrefs.SetInt(name, value ? 1 : 0);
        }
    }
    public bool normalvalues;
    public string name;
    public databool(string names, bool normal = false)
    {
        name = names;
        normalvalues = normal;
    }
}

public class datafloat
{
    public float Item
    {
        get
        {
            if (PlayerPrefs.HasKey(name))
                return PlayerPrefs.GetFloat(name);
            else
            {
                // Writes the default under the key before returning it, as databool does.
                PlayerPrefs.SetFloat(name, normalvalues);
                return PlayerPrefs.GetFloat(name);
            }
        }
        set
        {
            PlayerPrefs.SetFloat(name, value);
        }
    }
    public float normalvalues;
    public string name;
    public datafloat(string names, float normal = 0)
    {
        name = names;
        normalvalues = normal;
    }
}
/// <summary>
/// 对象池
/// </summary>
public class Things : MonoBehaviour
{
    public static List<ThingsList> Prefabs = new List<ThingsList>();
    public GameObject Stay;
    public static Things self;
    [Serializable]
    public struct Stays
    {
        public string name;
        public int nums;
    }
    public Stays[] show;
    public void OnEnable()
    {
        self = this;
    }
    private void FixedUpdate()
    {
        // Refreshes the show array only when Time.time lies within Global.Stemptime after a
        // multiple of 2 seconds, not on every step.
        if (Time.time % 2 <= Global.Stemptime)
        {
            show = new Stays[Prefabs.Count];
            for (int i = 0; i < Prefabs.Count; i++)
            {
                show[i].nums = Prefabs[i].Stay.Count;
                show[i].name = Prefabs[i].Type;
            }
        }
    }
    /// <summary>
    /// 根据预制件获得该预制件
    /// </summary>
    /// <param name="prefabs"></param>
    /// <returns></returns>
    public static GameObject Get(GameObject prefabs)
    {
        for (int i = 0; i < Prefabs.Count; i++)
        {
            // Lookup is by name, not by reference, so two different prefabs with the same name
            // share one pool.
            if (Prefabs[i].Type == prefabs.name)
            {
                return Prefabs[i].Get();
            }
        }

        // The first request for a name creates its list, with this prefab as the template for
        // later clones.
        ThingsList PrefabTypeList = new ThingsList(prefabs.name, prefabs, self);
        Prefabs.Add(PrefabTypeList);
        return PrefabTypeList.Get();
    }
    /// <summary>
    /// 根据预制件和指定的预制件名字获得该预制件
    /// </summary>
    /// <param name="prefabs">预制件</param>
    /// <param name="name">你指定的预制件名字</param>
    /// <returns></returns>
    public static GameObject Get(GameObject prefabs, string name)
    {
        // Clones still carry BaseObject's name rather than name, so such objects must be returned
        // through Save with this same name to reach this queue.
        for (int i = 0; i < Prefabs.Count; i++)
        {
            if (Prefabs[i].Type == name)
            {
                return Prefabs[i].Get();
            }
        }

        ThingsList PrefabTypeList = new ThingsList(name, prefabs, self);
        Prefabs.Add(PrefabTypeList);
        return PrefabTypeList.Get();
    }
    /// <summary>
    /// 根据预制件和其预制件名字保存该预制件
    /// </summary>
    /// <param name="gameObject"></param>
    public static void Save(GameObject gameObject)
    {
        for (int i = 0; i < Prefabs.Count; i++)
        {
            if (Prefabs[i].Type == gameObject.name)
            {
                Prefabs[i].Save(gameObject.name, gameObject);
                return;
            }
        }

        // With no list yet, the saved object itself becomes the template, so once the queue
        // empties, later Get calls clone it in whatever state it is in then.
        var WhatList = new ThingsList(gameObject.name, gameObject, self);
        WhatList.Save(gameObject.name, gameObject);
        Prefabs.Add(WhatList);
    }

    /// <summary>
    /// 根据预制件和指定的预制件名字保存该预制件
    /// </summary>
    /// <param name="gameObject">预制件</param>
    /// <param name="name">你指定的预制件名字</param>
    public static void Save(GameObject gameObject,string name)
    {
        for (int i = 0; i < Prefabs.Count; i++)
        {
            if (Prefabs[i].Type == name)
            {
                Prefabs[i].Save(name, gameObject);
                return;
            }
        }

        var WhatList = new ThingsList(name, gameObject, self);
        WhatList.Save(name, gameObject);
        Prefabs.Add(WhatList);
    }

    /// <summary>
    /// 再初始化Things
    /// </summary>
    public static void Reinit()
    {
        for (int i = 0; i < Prefabs.Count; i++)
        {
            while (Prefabs[i].Stay.Count > 0)
            {
                // Only queued objects are destroyed; objects handed out by Get are not tracked
                // here and stay in the scene.
                Destroy(Prefabs[i].Stay.Dequeue().gameObject);
            }
            Prefabs[i].Stay.Clear();
        }
        Prefabs.Clear();
        
    }
}
/// <summary>
/// 对象池队列
/// </summary>
public class ThingsList
{
    Things things;
    public string Type;
    public GameObject BaseObject;
    public Queue<GameObject> Stay;
    public ThingsList(string type,GameObject baseObject,Things t)
    {
        Type = type;
        BaseObject = baseObject;
        Stay = new Queue<GameObject>(); 
        things = t;
    }
    /// <summary>
    /// 从队列中弹出预制件
    /// </summary>
    /// <returns></returns>
    public GameObject Get()
    {
        if (Stay.Count > 0)
        {
            GameObject prefabs = Stay.Dequeue();
            prefabs.SetActive(true);
            // Detaching moves the object out from under the pool's Stay parent set by Save.
            prefabs.transform.SetParent(null);
            return prefabs;
        }
        else
        {
            GameObject prefabs = UnityEngine.Object.Instantiate(BaseObject);
            // Instantiate appends "(Clone)" to the name; restoring BaseObject's name lets
            // Save(gameObject) find this same list by name.
            prefabs.name = BaseObject.name;
            prefabs.SetActive(true);
            prefabs.transform.SetParent(null);
            return prefabs;
        }
    }

    /// <summary>
    /// 将预制件加入队列，回收预制件
    /// </summary>
    /// <param name="type">类型</param>
    /// <param name="gameObject">被回收的预制件</param>
    public void Save(string type, GameObject gameObject)
    {
        gameObject.SetActive(false);
        // Parents the object under the Stay object of the Things instance this list was built
        // with.
        gameObject.transform.SetParent(things.Stay.transform);

        Stay.Enqueue(gameObject);
    }
}
