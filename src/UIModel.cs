/*
 * Dresses a character preview model with one weapon. OnChangeGun first removes whatever the
 * previous call left: it hides the reused gatling object and arrow and destroys every instantiated
 * copy. It then swaps the Animator's controller and builds the weapon chosen by gun. Copies are
 * cloned from UIModelMgr.Instance's prefab fields, parented to one of the mount transforms, moved
 * to layer 5 with their whole hierarchy and given a fixed local pose. The instance fields keep the
 * current copies so the next call can find and remove them. The needed UIModelMgr prefab field
 * must be non-null when a case instantiates it.
 */
using UnityEngine;

public class UIModel : MonoBehaviour
{

    /// <summary>
    /// Character Animator whose controller every case except None replaces, so it must be assigned
    /// before any other value is passed.
    /// </summary>
    public Animator anim;

    /// <summary>
    /// Controller for Bullet and for any KPIFGun value that has no case of its own in the switch.
    /// </summary>
    [Header("加特林")]
    public RuntimeAnimatorController anim_1;
    /// <summary>
    /// Gatling object that no case instantiates; it is only hidden at the start of each call and
    /// shown again by Bullet and the default case.
    /// </summary>
    public Animator anim_gun;
    [Header("炸弹")]
    public RuntimeAnimatorController anim_2;
    public Transform bomb_weaponTrans;
    /// <summary>
    /// Current Bomb copy, destroyed at the start of the next OnChangeGun call.
    /// </summary>
    GameObject anim_bomb;
    [Header("弓箭")]
    public RuntimeAnimatorController anim_3;
    public Transform arrow_weaponTrans;
    /// <summary>
    /// Bow copy; gongjian is the arrow copy parented under it, so destroying the bow also takes the
    /// arrow.
    /// </summary>
    GameObject anim_gongjian;
    GameObject gongjian;

    /// <summary>
    /// anim_4 is shared by Dart, Duqidan, Huoyaoping and Huoqiu.
    /// </summary>
    [Header("飞镖")]
    public RuntimeAnimatorController anim_4;
    public Transform dart_weaponTrans;
    GameObject anim_feibiao;
    /// <summary>
    /// anim_5 is shared by RayGun, Jiguangqiang and Diandanqiang.
    /// </summary>
    [Header("闪电枪")]
    public RuntimeAnimatorController anim_5;
    public Transform RayGun_weaponTrans;
    GameObject anim_raygun;
    [Header("燃烧瓶/毒气弹/火球")]
    GameObject anim_FireBottle;
    /// <summary>
    /// Mount for Huoyaoping; Duqidan and Huoqiu use DuqidanPos instead.
    /// </summary>
    public Transform WeaponPos;
    public Transform DuqidanPos;

    [Header("电弹枪/激光枪")]
    GameObject anim_diandanqiang;
    /// <summary>
    /// Mount for Jiguangqiang; Diandanqiang uses diandanqiangPos instead.
    /// </summary>
    public Transform WeaponPos_Gun;
    public Transform diandanqiangPos;


    /// <summary>
    /// Calling this twice with the same value still builds a fresh copy. Object.Destroy takes
    /// effect at the end of the frame, so for one frame old and new copies coexist. The fields are
    /// not cleared after Destroy; once an object is destroyed, Unity's overloaded null check treats
    /// it as null, so a later call skips it.
    /// </summary>
    public void OnChangeGun(KPIFGun gun)
    {
        //加特林
        if (anim_gun != null)
        {
            // Hidden rather than destroyed because the same object is shown again by Bullet and
            // the default case.
            anim_gun.gameObject.SetActive(false);
        }
        //炸弹
        if (anim_bomb != null)
        {
            Object.Destroy(anim_bomb);
        }
        //弓箭
        if (anim_gongjian != null)
        {
            Object.Destroy(anim_gongjian);
        }
        // The arrow sits under the bow destroyed above and goes with it at the end of the frame;
        // hiding it takes effect at once.
        if (gongjian != null)
        {
            gongjian.gameObject.SetActive(false);
        }
        //飞镖
        if (anim_feibiao != null)
        {
            Object.Destroy(anim_feibiao);
        }
        //闪电枪
        if (anim_raygun != null)
        {
            Object.Destroy(anim_raygun);
        }

        // Three weapons share anim_FireBottle and two share anim_diandanqiang.
        if (anim_FireBottle)
        {
            Object.Destroy(anim_FireBottle);
        }
        //电弹枪
        if (anim_diandanqiang)
        {
            Object.Destroy(anim_diandanqiang);
        }

        // None only clears; every other value sets a controller and shows or builds exactly one
        // weapon.
        switch (gun)
        {
            case KPIFGun.None:
                break;
            case KPIFGun.Bomb:
                anim.runtimeAnimatorController = anim_2;
                anim_bomb = GameObject.Instantiate(UIModelMgr.Instance.UIBomb);
                anim_bomb.gameObject.SetActive(true);
                // Assigning transform.parent keeps the world pose, so the local position, rotation
                // and scale set after it are what place the copy on its mount.
                anim_bomb.transform.parent = bomb_weaponTrans;
                anim_bomb.layer = 5;
                // GetComponentsInChildren returns the root as well and, by default, only active
                // objects; this copy was activated just before, so its active parts get layer 5.
                if (anim_bomb.GetComponentsInChildren<Transform>().Length > 0)
                {
                    foreach (Transform ob in anim_bomb.GetComponentsInChildren<Transform>())
                    {
                        ob.gameObject.layer = 5;
                    }
                }
                anim_bomb.transform.localPosition = Vector3.zero + new Vector3(0, 0.2f, -0.05f);
                anim_bomb.transform.localEulerAngles = Vector3.zero;
                anim_bomb.transform.localScale = Vector3.one * 0.7f;
                // FindChild looks among the copy's direct children by exact name; the Bomb prefab
                // must have this child or the call returns null and the line fails.
                anim_bomb.transform.FindChild("WFXMR_GazFire (No Smoke) 1 (2)").gameObject.SetActive(false);
                break;
            case KPIFGun.Arrow:
                anim.runtimeAnimatorController = anim_3;

                //弓
                anim_gongjian = GameObject.Instantiate(UIModelMgr.Instance.UIArrow);
                anim_gongjian.gameObject.SetActive(true);
                anim_gongjian.transform.parent = arrow_weaponTrans;
                anim_gongjian.layer = 5;
                if (anim_gongjian.GetComponentsInChildren<Transform>().Length > 0)
                {
                    foreach (Transform ob in anim_gongjian.GetComponentsInChildren<Transform>())
                    {
                        ob.gameObject.layer = 5;
                    }
                }
                anim_gongjian.transform.localPosition = Vector3.zero;
                anim_gongjian.transform.localEulerAngles = Vector3.zero;
                anim_gongjian.transform.localScale = Vector3.one;
                //箭
                gongjian = GameObject.Instantiate(UIModelMgr.Instance.UIArrow_1);
                gongjian.gameObject.SetActive(true);
                gongjian.transform.parent = anim_gongjian.transform;
                gongjian.layer = 5;
                if (gongjian.GetComponentsInChildren<Transform>().Length > 0)
                {
                    foreach (Transform ob in gongjian.GetComponentsInChildren<Transform>())
                    {
                        ob.gameObject.layer = 5;
                    }
                }
                gongjian.transform.localPosition = new Vector3(0, -0.2f, 0);
                gongjian.transform.localEulerAngles = Vector3.zero;
                gongjian.transform.localScale = Vector3.one;
                break;
            case KPIFGun.Bullet:
                anim.runtimeAnimatorController = anim_1;
                // anim_gun must be assigned for this case and for the default case.
                anim_gun.gameObject.SetActive(true);
                break;
            case KPIFGun.Dart:
                anim.runtimeAnimatorController = anim_4;
                anim_feibiao = GameObject.Instantiate(UIModelMgr.Instance.UIDart);
                anim_feibiao.layer = 5;
                if (anim_feibiao.GetComponentsInChildren<Transform>().Length > 0)
                {
                    foreach (Transform ob in anim_feibiao.GetComponentsInChildren<Transform>())
                    {
                        ob.gameObject.layer = 5;
                    }
                }
                anim_feibiao.gameObject.SetActive(true);
                anim_feibiao.transform.parent = dart_weaponTrans;
                anim_feibiao.transform.localPosition = Vector3.zero;
                anim_feibiao.transform.localEulerAngles = new Vector3(-70, 15, 0);
                anim_feibiao.transform.localScale = Vector3.one;
                break;
            case KPIFGun.RayGun:
                anim.runtimeAnimatorController = anim_5;
                anim_raygun = GameObject.Instantiate(UIModelMgr.Instance.UIRaygun);
                anim_raygun.layer = 5;
                if (anim_raygun.GetComponentsInChildren<Transform>().Length > 0)
                {
                    foreach (Transform ob in anim_raygun.GetComponentsInChildren<Transform>())
                    {
                        ob.gameObject.layer = 5;
                    }
                }
                anim_raygun.gameObject.SetActive(true);
                anim_raygun.transform.parent = RayGun_weaponTrans;
                anim_raygun.transform.localPosition = Vector3.zero;
                anim_raygun.transform.localEulerAngles = Vector3.zero;
                anim_raygun.transform.localScale = Vector3.one;
                break;
            case KPIFGun.Jiguangqiang:
                anim.runtimeAnimatorController = anim_5;
                // Unlike Bomb, Arrow, Dart and RayGun, this case never calls SetActive on the
                // copy, so it keeps the active state the prefab was saved with; Diandanqiang does
                // the same.
                anim_diandanqiang = GameObject.Instantiate(UIModelMgr.Instance.UIJiguangqiang);
                anim_diandanqiang.layer = 5;
                if (anim_diandanqiang.GetComponentsInChildren<Transform>().Length > 0)
                {
                    foreach (Transform ob in anim_diandanqiang.GetComponentsInChildren<Transform>())
                    {
                        ob.gameObject.layer = 5;
                    }
                }
                anim_diandanqiang.transform.parent = WeaponPos_Gun;
                anim_diandanqiang.transform.localPosition = Vector3.zero;
                anim_diandanqiang.transform.localRotation = Quaternion.identity;
                anim_diandanqiang.transform.localScale = Vector3.one;
                break;
            case KPIFGun.Diandanqiang:
                anim.runtimeAnimatorController = anim_5;
                anim_diandanqiang = GameObject.Instantiate(UIModelMgr.Instance.UIDiandanqiang);
                anim_diandanqiang.layer = 5;
                if (anim_diandanqiang.GetComponentsInChildren<Transform>().Length > 0)
                {
                    foreach (Transform ob in anim_diandanqiang.GetComponentsInChildren<Transform>())
                    {
                        ob.gameObject.layer = 5;
                    }
                }
                anim_diandanqiang.transform.parent = diandanqiangPos;
                anim_diandanqiang.transform.localPosition = Vector3.zero;
                anim_diandanqiang.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, -15));
                anim_diandanqiang.transform.localScale = Vector3.one;
                break;
            case KPIFGun.Duqidan:
                anim.runtimeAnimatorController = anim_4;
                GameObject Duqidan = UIModelMgr.Instance.UIDuqidan;
                // The copy is spawned at the prefab's own world pose, but the local pose set after
                // the parent change below overrides it.
                anim_FireBottle = GameObject.Instantiate(Duqidan, Duqidan.transform.position, Duqidan.transform.rotation);
                anim_FireBottle.layer = 5;
                if (anim_FireBottle.GetComponentsInChildren<Transform>().Length > 0)
                {
                    foreach (Transform ob in anim_FireBottle.GetComponentsInChildren<Transform>())
                    {
                        ob.gameObject.layer = 5;
                    }
                }
                anim_FireBottle.transform.parent = DuqidanPos;
                // 60% size and 0.1 along DuqidanPos's local x; Huoqiu shares this mount at 40%
                // size with zero offset.
                anim_FireBottle.transform.localScale = Vector3.one * 0.6f;
                anim_FireBottle.transform.localPosition = new Vector3(0.1f, 0, 0);
                anim_FireBottle.transform.localRotation = Quaternion.identity;
                break;
            case KPIFGun.Huoyaoping:
                anim.runtimeAnimatorController = anim_4;
                GameObject fireBottle = UIModelMgr.Instance.UIFireBottle;
                anim_FireBottle = GameObject.Instantiate(fireBottle, fireBottle.transform.position, fireBottle.transform.rotation);
                anim_FireBottle.layer = 5;
                if (anim_FireBottle.GetComponentsInChildren<Transform>().Length > 0)
                {
                    foreach (Transform ob in anim_FireBottle.GetComponentsInChildren<Transform>())
                    {
                        ob.gameObject.layer = 5;
                    }
                }
                anim_FireBottle.transform.parent = WeaponPos;
                // Hides the first ParticleSystem found in the copy, root included; the prefab must
                // contain one, else GetComponentInChildren returns null and this line fails.
                anim_FireBottle.GetComponentInChildren<ParticleSystem>().gameObject.SetActive(false);
                anim_FireBottle.transform.localScale = Vector3.one;
                anim_FireBottle.transform.localPosition = Vector3.zero;
                anim_FireBottle.transform.localRotation = Quaternion.identity;
                anim_FireBottle.transform.localScale = Vector3.one;
                break;
            case KPIFGun.Huoqiu:
                anim.runtimeAnimatorController = anim_4;
                GameObject Huoqiu = UIModelMgr.Instance.UIHuoqiu;
                anim_FireBottle = GameObject.Instantiate(Huoqiu, Huoqiu.transform.position, Huoqiu.transform.rotation);
                anim_FireBottle.layer = 5;
                if (anim_FireBottle.GetComponentsInChildren<Transform>().Length > 0)
                {
                    foreach (Transform ob in anim_FireBottle.GetComponentsInChildren<Transform>())
                    {
                        ob.gameObject.layer = 5;
                    }
                }
                anim_FireBottle.transform.parent = DuqidanPos;
                // Same requirement as Huoyaoping: the FireBall prefab must contain a
                // ParticleSystem.
                anim_FireBottle.GetComponentInChildren<ParticleSystem>().gameObject.SetActive(false);
                anim_FireBottle.transform.localScale = Vector3.one * .4f;
                anim_FireBottle.transform.localPosition = Vector3.zero;
                anim_FireBottle.transform.localRotation = Quaternion.identity;
                break;
            // Any KPIFGun value without its own case falls back to the gatling setup, the same as
            // Bullet.
            default:
                anim.runtimeAnimatorController = anim_1;
                anim_gun.gameObject.SetActive(true);
                break;
        }

    }
}
