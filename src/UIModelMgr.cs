/*
 * Holds the weapon prefabs and the character model list that the preview windows clone. Instance
 * returns the component recorded in Awake, or else finds one in the scene, or else creates one.
 * Start loads each weapon prefab from Resources, replacing any value set in the Inspector.
 * UiModelList is never filled by this code.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIModelMgr : MonoBehaviour
{
    private static UIModelMgr _instance;

    public GameObject UIBomb;
    public GameObject UIArrow;
    public GameObject UIArrow_1;
    public GameObject UIDart;
    public GameObject UIRaygun;
    public GameObject UIFireBottle;
    public GameObject UIDuqidan;
    public GameObject UIJiguangqiang;
    public GameObject UIDiandanqiang;
    public GameObject UIHuoqiu;

    public List<GameObject> UiModelList;

    public static UIModelMgr Instance
    {
        get
        {
            if (_instance == null)
            {
                // Before Awake of the scene object has run this finds it; a scene without one
                // gets a component on a new GameObject.
                _instance = FindObjectOfType<UIModelMgr>();
                if (_instance == null)
                    _instance = new GameObject("UIModelMgr").AddComponent<UIModelMgr>();
            }
            return _instance;
        }
    }
    /// <summary>
    /// Awake replaces whatever instance the getter found or created earlier with this component.
    /// </summary>
    void Awake()
    {
        _instance = this;
    }

    void Start()
    {
        // Start runs after Awake, so until then the prefab fields hold only what the Inspector
        // gave them; Resources.Load returns null for a missing path, leaving that field null.
        UIBomb = Resources.Load("Prefabs/weapon/Bomb") as GameObject;
        UIArrow = Resources.Load("Prefabs/weapon/gongjian") as GameObject;
        UIArrow_1 = Resources.Load("Prefabs/bullet/arrow_1") as GameObject;
        UIDart = Resources.Load("Prefabs/bullet/feibiao_1") as GameObject;
        UIRaygun = Resources.Load("Prefabs/weapon/raygun") as GameObject;
        UIFireBottle = Resources.Load("Prefabs/bullet/FireBottle") as GameObject;
        UIDuqidan = Resources.Load("Prefabs/bullet/Duqidan") as GameObject;
        UIJiguangqiang = Resources.Load("Prefabs/bullet/LaserGun") as GameObject;
        UIDiandanqiang = Resources.Load("Prefabs/bullet/ElectricityPlay") as GameObject;
        UIHuoqiu = Resources.Load("Prefabs/bullet/FireBall") as GameObject;
    }

    void Update()
    {

    }
}
