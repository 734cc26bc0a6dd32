/*
 * Pools game objects by name. Get hands out a parked instance for a prefab key, or loads and
 * instantiates a new one from Resources. Return deactivates an object and parks it in a static
 * list keyed by its name. Get looks up key plus "(Clone)" because Instantiate gives new objects
 * that name, so only objects still carrying it are reused. DestroySelf separately destroys its own
 * object after Delay seconds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security.Cryptography;
using UnityEngine;

public class DestroySelf : MonoBehaviour
{
    public float Delay = 3.0f;

    void Start()
    {
        Destroy(this.gameObject, Delay);
    }
}

public class BulletPool : MonoBehaviour{
    private static BulletPool _instance;
    /// <summary>
    /// Static, so pooled objects are shared by every caller; each key is the object's name at the
    /// time of Return.
    /// </summary>
    public static  Dictionary<String,ArrayList> dict=new Dictionary<string, ArrayList>();

    public static BulletPool Instance
    {
        get
        {
            if (_instance == null)
            {
                // Prefers an existing BulletPool in the scene and creates a new one only if none
                // is found.
                _instance = FindObjectOfType<BulletPool>();
                if (_instance == null)
                    _instance = new GameObject("BulletPool").AddComponent<BulletPool>();
            }
            return _instance;
        }
    }

    void Start () 
	{
        _instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}


    /// <summary>
    /// 根据传入的名字和初始化对象的坐标、朝向，从对象池获得对象，并设为可用
    /// 当对象池没有可用对象时则从Resources文件夹动态加载相应对象
    /// </summary>
    public static GameObject Get(string key, Vector3 pos, Quaternion rotation, string pathLoad = "Prefabs/bullet/")
    {

        GameObject temp;
        string keySign = key + "(Clone)";

        // Example: key "bullet" looks up "bullet(Clone)". If that list is absent or empty,
        // pathLoad + key, for example "Prefabs/bullet/bullet", is loaded and instantiated.
        if (dict.ContainsKey(keySign) && dict[keySign].Count > 0)
        {
           
            ArrayList list = dict[keySign];
            temp = (GameObject) list[0];
            list.RemoveAt(0);
            // Placed before it is switched on, so its OnEnable aims from where it is handed out.
            temp.transform.position = pos;
            temp.transform.rotation = rotation;
            temp.SetActive(true);
        }
        else
        {

            temp = Instantiate(Resources.Load(pathLoad + key), pos, rotation) as GameObject;
        }
        return temp;
    }

    /// <summary>
    /// 把不用的对象放回对象池，并隐藏
    /// 将对象名作为键来存储可用的对象到哈希表，对象也可以从哈希表中取出来，使用
    /// 每个对象的哈希表对应一个链表，用于保存相应对象
    /// </summary>
    public static GameObject Return(GameObject go)
    {
        string name = go.name;
        if (dict.ContainsKey(name))
        {
            dict[name].Add(go);
        }
        else
        {       
            dict[name] = new ArrayList() { go };
        }

        // The object stays in the list until a later Get removes it from the front.
        go.SetActive(false);
        return go;


    }


}
