/*
 * Scene-wide singleton that holds a RuntimeAnimatorController, an Animator and a spawn Transform
 * for each of four weapons. The first group also has an extra effect object and a second
 * transform.
 */
using UnityEngine;

public class GunManager : MonoBehaviour
{
    //实例化
    private static GunManager _instance;
    /// <summary>
    /// Lazy lookup that uses the scene's GunManager or creates one on a new object. Awake also
    /// assigns itself, so the last instance to wake replaces any earlier one.
    /// </summary>
    public static GunManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = FindObjectOfType<GunManager>();
                if (_instance == null)
                    _instance = new GameObject("GunManager").AddComponent<GunManager>();
            }
            return _instance;
        }
    }


    [Header("加特林")]
    public RuntimeAnimatorController anim_1;
    public Animator anim_gatling;
    public GameObject effects_gatling;
    public Transform bombTrans;


    [Header("炸弹")]
    public RuntimeAnimatorController anim_2;
    public Animator anim_bomb;
    public Transform bombPos;

    [Header("弓箭")]
    public RuntimeAnimatorController anim_3;
    public Animator anim_gongjian;
    public Transform gongjianPos;

    [Header("飞镖")]
    public RuntimeAnimatorController anim_4;
    public Animator anim_feibiao;
    public Transform feibiaoPos;

    void Awake()
    {
        _instance = this;
    }

    void Start()
    {

    }

    void Update()
    {

    }


}
