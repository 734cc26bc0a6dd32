/*
 * Multi-bullet shot that copies its own gun stats, info type and owner onto each child bullet in
 * ListShoot. Awake records every child's local position once. Each enable then pushes the stats
 * again, moves the children back to those positions and reactivates them, so a volley taken from
 * the pool starts from its original layout. BulletDisable returns the whole volley to the pool.
 */
using UnityEngine;
using System.Collections.Generic;

/*
 * 多枚子弹
 *  */
public class ShootMulti : InfoType
{
    public List<GameObject> ListShoot;
    private List<Vector3> ListShootPos = new List<Vector3>();

    void Awake()
    {
        foreach (var item in this.ListShoot)
        {
            this.ListShootPos.Add(item.gameObject.transform.localPosition);
        }
    }
    // Use this for initialization
    void Start()
    {
        // One InfoType carrying only these seven stats is built and the same instance is passed to
        // all children.
        InfoType gun = new InfoType();

        gun.ShootDistance = this.ShootDistance;
        gun.ShootRange = this.ShootRange;
        gun.Crit = this.Crit;
        gun.IsThroughWall = this.IsThroughWall;
        gun.ShootSpeed = this.ShootSpeed;
        gun.DecelerateEff = this.DecelerateEff;
        gun.Delay = this.Delay;

        foreach (var item in this.ListShoot)
        {
            item.GetComponent<InfoType>().SetGunInfo(gun);

            item.GetComponent<InfoType>().SetInfoType(this.GetInfoType());
            item.GetComponent<InfoType>().ParentGo = this.ParentGo;
        }
    }

    void OnEnable()
    {
        InfoType gun = new InfoType();

        gun.ShootDistance = this.ShootDistance;
        gun.ShootRange = this.ShootRange;
        gun.Crit = this.Crit;
        gun.IsThroughWall = this.IsThroughWall;
        gun.ShootSpeed = this.ShootSpeed;
        gun.DecelerateEff = this.DecelerateEff;
        gun.Delay = this.Delay;
        for (int i = 0; i < this.ListShoot.Count; i++)
        {
            this.ListShoot[i].GetComponent<InfoType>().SetGunInfo(gun);

            this.ListShoot[i].GetComponent<InfoType>().SetInfoType(this.GetInfoType());
            this.ListShoot[i].GetComponent<InfoType>().ParentGo = this.ParentGo;
            // Index i matches ListShootPos because Awake filled that list in ListShoot order.
            this.ListShoot[i].transform.localPosition = this.ListShootPos[i];
            this.ListShoot[i].gameObject.SetActive(true);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void BulletDisable()
    {
		BulletPool.Return(this.gameObject);
    }
}
