/*
 * Flies a thrown bottle toward a point ahead of and slightly below its spawn, tilted nose-up early
 * in flight. It then replaces itself with a pooled effect chosen by type. The effect starts either
 * on arrival or when the bottle's trigger touches any tagged object other than "player", and the
 * effect's InfoType receives this ParentGo.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class FireBottle : InfoType {

    public KPIFGun type;
    private Vector3 target;     //目标飞行点

    private float distance;         //箭头飞行的距离
    public bool isArrived;
    public GameObject effects;
    public GameObject effects_gas;
    public GameObject effects_fire;

    public AudioClip ac_bomb;
    public LayerMask layermask;

    public float moveSpeed = 5f;

    private Vector3 drec = Vector3.zero;
    private Vector3 drec_v = Vector3.zero;
    int damage_all = 20;
    private int targetDis; //目标飞行距离

    void Start()
    {
        if (IsThroughWall)
        {
            // With IsThroughWall the collider is solid, so OnTriggerEnter fires only against
            // colliders that are triggers themselves.
            GetComponent<BoxCollider>().isTrigger = false;
        }
        else
        {
            GetComponent<BoxCollider>().isTrigger = true;
        }
        targetDis = 6 + 2 * ShootDistance;    //设置飞行距离
        // Range is 6 + 2 × ShootDistance, for example 10 units for ShootDistance 2, aimed 0.2
        // below the launch height.
        target = transform.position + transform.forward * targetDis + transform.up * -0.2f;    //子弹飞行方向位置
        drec = transform.forward;
        drec_v = transform.up;

        distance = Vector3.Distance(transform.position, target);
        StartCoroutine(Shoot());
    }

    IEnumerator Shoot()
    {
        while (!isArrived)
        {
            Vector3 targetPosition = target;
            transform.LookAt(targetPosition);

            // The pitch shrinks with the remaining distance: 15° at launch, 7.5° halfway and 0° at
            // the target, giving an arc. A negative x rotation tilts the nose upward.
            float angle = Mathf.Min(1, Vector3.Distance(transform.position, targetPosition) / distance) * 15f;
            transform.rotation = transform.rotation * Quaternion.Euler(Mathf.Clamp(-angle, -45, 45), 0, 0);
            float currentDis = Vector3.Distance(transform.position, target);
            transform.Translate(Vector3.forward * Mathf.Min(moveSpeed * Time.deltaTime, currentDis));


            if (currentDis < 0.2f)
            {
                isArrived = true;
                OnEffect();
            }
            yield return null;
        }
    }


    // Update is called once per frame
    void Update()
    {
    }

    //粒子显示
    void OnTriggerEnter(Collider col)
    {
        // Untagged objects and the human player object do not burst the bottle.
        if (!col.gameObject.tag.Equals("Untagged") && col.gameObject.name != "player")
        {
            OnEffect();
        }

    }

    void OnEffect()
    {
 
        GameObject go;

        // Huoyaoping uses effects, Duqidan uses effects_gas, and any other type uses effects_fire.
        if (type == KPIFGun.Huoyaoping)
        {
            go = BulletPool.Get(effects.name, transform.position, effects.transform.rotation, "Prefabs/effects/");
        }
        else if (type == KPIFGun.Duqidan)
        {
            go = BulletPool.Get(effects_gas.name, transform.position, effects_gas.transform.rotation, "Prefabs/effects/");
        }
        else
        {
            go = BulletPool.Get(effects_fire.name, transform.position, effects_fire.transform.rotation, "Prefabs/effects/");
        }

        // Every effect prefab must carry an InfoType component.
        go.GetComponent<InfoType>().ParentGo = ParentGo;

        Destroy(gameObject);
    }

    public void BulletDisable()
    {
        Destroy(gameObject);
    }
}
