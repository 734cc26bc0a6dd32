/*
 * Runs the player character's weapons, movement animation and visibility: it can swap in a
 * role-specific model, equips a weapon by showing or building held parts and loading projectile
 * prefabs from Resources, and spawns projectiles when firing. Joystick hold events reach
 * OnDropBomb, which turns the player to face the stick and calls PlayerShoot. PlayerShoot either
 * fires at once (pooled bullets, lightning, laser) or only raises the animator's Drop flag,
 * leaving the spawn to OnDropBomb1 or OnDartArrowShoot, which lower it again. IsDrop and
 * IsStartShootCooling block further shots until BombCooling ends, and each accepted shot spends
 * one ammo through the in-game page. Weapon level is Player.Instance.ShootRange + 1 and is applied
 * by OnLoadBullet, which reads Player.Instance.Gun, so the gun must be set before that call.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Update, PlayerShoot and the cooling coroutines use Player.Instance and UIManager.Instance
/// directly, so both must exist while this component is enabled.
/// </summary>
public class PlayerMove : MonoBehaviour
{
    /// <summary>
    /// Parent and spawn pose for a swapped-in role model; the new model's local scale is reset to
    /// one under it.
    /// </summary>
    public Transform playerModelPos;      // 玩家模型的位置

    //(加特林，电击枪，手投弹，弓箭，飞镖)
    public Animator anim;                 // 玩家动态绑定
    /// <summary>
    /// The first OnEnable runs before Start and activates this object, so it must be assigned in
    /// the scene. Start destroys it when a role model is swapped in and then refills it from anim's
    /// GameObject.
    /// </summary>
    public GameObject model;              // 玩家无武器模型
    /// <summary>
    /// These projectile prefab references are filled from Resources by the weapon setup in Start,
    /// OnEnable, OnChangeGun and OnLoadBullet, and each is only loaded while its own weapon is
    /// equipped.
    /// </summary>
    GameObject bomb;                      // 炸弹的预制体
    GameObject arrow;                     // 弓箭预制体
    GameObject bullet;                    // 加特林子弹
    GameObject dart;                      // 飞镖预制体
    GameObject ray;                       // 电击枪
    GameObject fire_bottle;              //火药瓶
    GameObject duqidan;                //毒气弹
    GameObject huoqiu;                 //火球
    GameObject diandan;                // 电弹枪
    GameObject jiguang;                // 激光枪
    /// <summary>
    /// Its axis speeds are the movement speed: 4 normally, 8 while accelerating, 2 while
    /// decelerated and 5 after OnRecover.
    /// </summary>
    public ETCJoystick etcj;              // 可变方向摇杆
    /// <summary>
    /// Only the sprite names are used: the joystick thumb takes thumb_image_liang's name while ammo
    /// remains and thumb_image_hui's name when ammo is out.
    /// </summary>
    public Sprite thumb_image_liang;
    public Sprite thumb_image_hui;

    [Header("加特林")]
    public RuntimeAnimatorController anim_1;       // 加特林动态绑定
    /// <summary>
    /// Its shoot bool is raised by OnDropBomb and OnShoot whatever weapon is equipped, and lowered
    /// by OnShootEnd.
    /// </summary>
    public Animator anim_gatling;         // 加特林动画
    public GameObject effects_gatling;   // 加特林特效
    /// <summary>
    /// Spawn point for the pooled shots of both BulletCooling and DiandanCooling; thrown bombs use
    /// bombPos instead.
    /// </summary>
    public Transform bombTrans;           // 子弹实例化的位置


    [Header("炸弹")]
    public RuntimeAnimatorController anim_2;
    public Animator anim_bomb;            // 炸弹动画
    public Transform bombPos;             // 炸弹的位置

    [Header("弓箭")]
    public RuntimeAnimatorController anim_3;       // 弓箭动态绑定
    public Animator anim_gongjian;        // 弓箭的动画
    public Transform ArrowPos;            // 弓箭的位置
    /// <summary>
    /// Arrow held on the bow. OnLoadBullet destroys it and builds a new one from the level's prefab
    /// under ArrowPos, so this field then points at the new instance.
    /// </summary>
    public GameObject gongjian;
    /// <summary>
    /// Spawn point for arrows fired by OnDartArrowShoot.
    /// </summary>
    public Transform gongjianPos;


    [Header("飞镖")]
    public RuntimeAnimatorController anim_4;         // 飞镖动态绑定
    /// <summary>
    /// A plain GameObject, not an Animator; OnLoadBullet destroys and rebuilds it under DartPos
    /// from the level's prefab.
    /// </summary>
    public GameObject anim_feibiao;       // 飞镖的动画
    public Transform DartPos;             // 飞镖动画的位置
    /// <summary>
    /// Spawn point shared by darts and by the Duqidan, Huoyaoping and Huoqiu throwables.
    /// </summary>
    public Transform feibiaoPos;          // 飞镖的位置

    [Header("闪电枪")]
    public RuntimeAnimatorController anim_5;        // 闪电枪动态绑定
    public Animator anim_raygun;          // 电击枪动画
    public Transform raygunPos;           // 电击枪的位置
    /// <summary>
    /// Lightning object used as the RayGun's hit: PlayerShoot turns it on and tags it as a player
    /// projectile on every shot, and BombCooling turns it off 0.5 s later.
    /// </summary>
    public GameObject shandian;           // 电击枪的闪电

    [Header("燃烧瓶/毒气弹/火球")]
    GameObject anim_FireBottle;         //实例化火药瓶，毒气弹预制体。
    /// <summary>
    /// Holding point for Huoyaoping; Duqidan and Huoqiu are held at DuqidanPos instead.
    /// </summary>
    public Transform WeaponPos;
    public Transform DuqidanPos;
    [Header("电弹枪/激光枪")]
    GameObject anim_diandanqiang;    //实例化的电弹枪、激光枪
    public Transform WeaponPos_Gun;
    public Transform diandanqiangPos;
    /// <summary>
    /// Rebuilt at runtime as a child of the laser gun instance at a fixed local offset, so
    /// destroying that gun also destroys it.
    /// </summary>
    public GameObject jiguang_bullet;   //激光枪激光预制体

    /// <summary>
    /// Set by PlayerShoot after each accepted shot and cleared by BombCooling, OnEnable or a weapon
    /// change. While it is true, PlayerShoot returns before spending ammo or firing.
    /// </summary>
    bool IsDrop = false;                  // 是否丢炸弹或射击
    /// <summary>
    /// Stops BombCooling from running twice at once; a second start while one is running ends at
    /// once without waiting.
    /// </summary>
    bool IsStartShootCooling = false;    // 是否开始冷却
    /// <summary>
    /// Selects the animator Direction value in JoyStickControlMove and OnDropBomb; changed by
    /// OnAccelerate, AccelerateFinish and OnChangePlayerState.
    /// </summary>
    PlayerState playerstate;              // 玩家的状态
    bool IsNormalState = true;            // 是否正常状态

    GameObject bullseyes;

    /// <summary>
    /// Renderers whose materials switch between the visible and see-through looks; ChangeModel
    /// replaces this list with the swapped-in model's own.
    /// </summary>
    public List<SkinnedMeshRenderer> listRender;
    /// <summary>
    /// Set by OnHideModel and cleared by OnShowModel; OnChangeGun reapplies the see-through look
    /// while it is true.
    /// </summary>
    bool IsInGrass = false;
    int gunCycleIndex = 0;

    
    public TweenScale ts;

    /// <summary>
    /// Latest shield taken from BulletPool; only this instance is checked and turned off by
    /// OnHideJinggangzhao.
    /// </summary>
    GameObject jinggaozhao;

    bool isenter = false;

    /// <summary>
    /// Last joystick that reported a hold, kept so PlayerShoot can recolour its thumb; it stays
    /// null until the first hold.
    /// </summary>
    public Joystick joy;

    float CoolingTime;

    /// <summary>
    /// Runs after the first OnEnable, so on spawn the weapon is set up twice: OnEnable uses the
    /// scene's parts, and this coroutine repeats the setup after a role model may have replaced
    /// them.
    /// </summary>
    IEnumerator Start()
    {
        //加载换装模型
        if (UserInfo.GetCurRoleId() != 1 && UserInfo.GetCurRoleId() <= 11 && UserInfo.GetCurRoleId() != 0)
        {
            //销毁预设的模型.
            Destroy(model.gameObject);
            
            // Spawned at the anchor's world pose, then parented to it, so it follows the anchor
            // afterwards.
            GameObject model_new =
                (GameObject)Instantiate(Resources.Load("Prefabs/PlayerModel/" + UserInfo.GetCurRoleId()), playerModelPos.position, playerModelPos.transform.rotation);
            model_new.transform.parent = playerModelPos;
            model_new.transform.localScale = Vector3.one;

            // Waits for ChangeModel so that anim and the weapon-part fields point into the new
            // model before the setup below touches them.
            yield return StartCoroutine("ChangeModel", model_new);
        }
        
        yield return null;
        // Destroy takes effect at the end of the frame. After the yield above, a destroyed preset
        // model compares equal to null, and the field falls back to the animator's GameObject.
        if (model == null)
        {
            model = anim.gameObject;
        }
        model.gameObject.SetActive(true);

        // Gives every listed renderer the same fully visible material values that OnShowModel
        // writes.
        foreach (SkinnedMeshRenderer item in listRender)
        {
            item.material.SetFloat("_Mode", 0);
            item.material.SetColor("_Color", new Color(1, 1, 1, 1));
            item.material.SetColor("_EmissionColor", new Color(0.86f, 0.86f, 0.86f));
            item.material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
            item.material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
            item.material.SetInt("_ZWrite", 1);
            item.material.DisableKeyword("_ALPHATEST_ON");
            item.material.EnableKeyword("_ALPHABLEND_ON");
            item.material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
            item.material.renderQueue = 3000;
        }

        //加载当前选择的武器.玩家的武器.
        if (Player.Instance)
        {


            // Hides every held weapon part and destroys the spawned ones first, so only the weapon
            // equipped by the switch below is shown.
            anim_bomb.gameObject.SetActive(false);
            anim_gatling.gameObject.SetActive(false);
            anim_gongjian.gameObject.SetActive(false);
            gongjian.gameObject.SetActive(false);
            anim_feibiao.gameObject.SetActive(false);
            anim_raygun.gameObject.SetActive(false);
            shandian.gameObject.SetActive(false);
            effects_gatling.SetActive(false);
            if (anim_FireBottle)
            {
                Destroy(anim_FireBottle);
            }
            if (anim_diandanqiang)
            {
                Destroy(anim_diandanqiang);

            }

            // Each case assigns the animator controller for the weapon's family (Dart and the
            // three throwables share anim_4; RayGun, Jiguangqiang and Diandanqiang share anim_5),
            // shows or builds the held part, and loads the projectile prefab. A value no case
            // matches leaves every weapon hidden.
            switch (Player.Instance.Gun)
            {
                case KPIFGun.Bomb:
                    {
                        anim.runtimeAnimatorController = anim_2;

                        anim_bomb.gameObject.SetActive(true);
                        bomb = Resources.Load("Prefabs/bullet/Bomb") as GameObject;
                        break;
                    }
                case KPIFGun.Arrow:
                    {
                        anim.runtimeAnimatorController = anim_3;

                        anim_gongjian.gameObject.SetActive(true);
                        gongjian.gameObject.SetActive(true);
                        arrow = Resources.Load("Prefabs/bullet/Arrow1") as GameObject;
                        break;
                    }
                case KPIFGun.Bullet:
                    {
                        anim.runtimeAnimatorController = anim_1;

                        anim_gatling.gameObject.SetActive(true);
                        effects_gatling.SetActive(false);
                        bullet = Resources.Load("Prefabs/bullet/Bullet1") as GameObject;
                        break;
                    }
                case KPIFGun.Dart:
                    {
                        anim.runtimeAnimatorController = anim_4;

                        anim_feibiao.gameObject.SetActive(true);
                        dart = Resources.Load("Prefabs/bullet/Dart1") as GameObject;
                        break;
                    }
                case KPIFGun.RayGun:
                    {
                        anim.runtimeAnimatorController = anim_5;

                        anim_raygun.gameObject.SetActive(true);
                        ray = Resources.Load("Prefabs/bullet/Ray") as GameObject;
                        break;
                    }
                case KPIFGun.Huoyaoping:
                    {

                        anim.runtimeAnimatorController = anim_4;
                        //武器实例化
                        GameObject FireBottle = Resources.Load("Prefabs/bullet/FireBottle") as GameObject;
                        // Spawned with the prefab's own pose, then parented and reset to local
                        // zero, so only WeaponPos decides where it is held.
                        anim_FireBottle = Instantiate(FireBottle, FireBottle.transform.position, FireBottle.transform.rotation);
                        anim_FireBottle.transform.parent = WeaponPos;
                        anim_FireBottle.transform.localScale = Vector3.one;
                        anim_FireBottle.transform.localPosition = Vector3.zero;
                        anim_FireBottle.transform.localRotation = Quaternion.identity;
                        fire_bottle = Resources.Load("Prefabs/bullet/fire_bottle") as GameObject;
                        break;
                    }
                case KPIFGun.Duqidan:
                    {
                        anim.runtimeAnimatorController = anim_4;
                        GameObject Duqidan = Resources.Load("Prefabs/bullet/Duqidan") as GameObject;
                        anim_FireBottle = Instantiate(Duqidan, Duqidan.transform.position, Duqidan.transform.rotation);
                        anim_FireBottle.transform.parent = DuqidanPos;
                        // Held at 0.6 of its prefab scale; the Huoqiu part below uses 0.4. The
                        // same scales are used in OnEnable and OnChangeGun.
                        anim_FireBottle.transform.localScale = Vector3.one * 0.6f;
                        anim_FireBottle.transform.localPosition = Vector3.zero;
                        anim_FireBottle.transform.localRotation = Quaternion.identity;
                        duqidan = Resources.Load("Prefabs/bullet/duqidan_gas") as GameObject;
                        break;
                    }
                case KPIFGun.Huoqiu:
                    {
                        anim.runtimeAnimatorController = anim_4;
                        GameObject HuoQiu = Resources.Load("Prefabs/bullet/FireBall") as GameObject;
                        anim_FireBottle = Instantiate(HuoQiu, HuoQiu.transform.position, HuoQiu.transform.rotation);
                        anim_FireBottle.transform.parent = DuqidanPos;
                        anim_FireBottle.transform.localScale = Vector3.one * 0.4f;
                        anim_FireBottle.transform.localPosition = Vector3.zero;
                        anim_FireBottle.transform.localRotation = Quaternion.identity;
                        huoqiu = Resources.Load("Prefabs/bullet/fire_ball") as GameObject;
                        break;
                    }
                case KPIFGun.Jiguangqiang:
                    {
                        anim.runtimeAnimatorController = anim_5;
                        //武器实例化

                        GameObject jiguangqiangPrefab = Resources.Load("Prefabs/bullet/LaserGun") as GameObject;
                        // No beam is built here; the OnLoadBullet call at the end of Start
                        // destroys this gun and builds both gun and beam again for the current
                        // level.
                        anim_diandanqiang = Instantiate(jiguangqiangPrefab);
                        anim_diandanqiang.transform.parent = WeaponPos_Gun;
                        anim_diandanqiang.transform.localPosition = Vector3.zero;
                        anim_diandanqiang.transform.localRotation = Quaternion.identity;
                        //武器激光实例化;
                        jiguang = Resources.Load("Prefabs/bullet/jiguang1") as GameObject;
                        break;
                    }
                case KPIFGun.Diandanqiang:
                    {
                        anim.runtimeAnimatorController = anim_5;
                        //武器实例化

                        GameObject diandanqiangPrefab = Resources.Load("Prefabs/bullet/ElectricityPlay") as GameObject;
                        anim_diandanqiang = Instantiate(diandanqiangPrefab);
                        anim_diandanqiang.transform.parent = diandanqiangPos;
                        anim_diandanqiang.transform.localPosition = Vector3.zero;
                        anim_diandanqiang.transform.localRotation = Quaternion.identity;
                        diandan = Resources.Load("Prefabs/bullet/diandan1") as GameObject;
                        break;
                    }
            }
        }
        // On an object with a single PlayerMove this is the component itself. Disabling it runs
        // OnDisable, which unsubscribes the joystick events, until OnTweenScaleFinish enables it
        // again and OnEnable repeats the weapon setup.
        GetComponent<PlayerMove>().enabled = false;
        etcj.gameObject.SetActive(false);
        ts.enabled = true;
        // The scale tween plays while player control and the joystick are off.
        ts.PlayForward();

        // Loads the prefabs for the current level: ShootRange 0 gives level 1, for example Arrow1
        // and arrow_1.
        OnLoadBullet(Player.Instance.ShootRange + 1);
    }

    /// <summary>
    /// Points this component at the new model's animator, weapon parts and anchors by copying them
    /// from its PlayerModel component, and hands that model's Ghost to Player.Instance in a
    /// disabled state. A model without PlayerModel leaves every field on the preset parts.
    /// bombTrans, bombPos, gongjianPos and feibiaoPos are not copied and keep their scene values.
    /// </summary>
    IEnumerator ChangeModel(GameObject model)
    {
        if (model.GetComponent<PlayerModel>())
        {
            PlayerModel playermodel = model.GetComponent<PlayerModel>();
            Player.Instance.Ghost = playermodel.Ghost;
            Player.Instance.Ghost.enabled = false;
            this.anim = playermodel.anim;
            model = playermodel.model;
            this.anim_gatling = playermodel.anim_gatling;
            this.effects_gatling = playermodel.effects_gatling;
            this.anim_bomb = playermodel.anim_bomb;
            this.anim_gongjian = playermodel.anim_gongjian;
            this.ArrowPos = playermodel.ArrowPos;
            this.gongjian = playermodel.gongjian;
            this.anim_feibiao = playermodel.anim_feibiao;
            this.DartPos = playermodel.DartPos;
            this.anim_raygun = playermodel.anim_raygun;
            this.shandian = playermodel.shandian;
            // The new model's lightning starts hidden, so the RayGun shows nothing until it fires.
            shandian.gameObject.SetActive(false);
            this.WeaponPos = playermodel.WeaponPos;
            this.DuqidanPos = playermodel.DuqidanPos;
            this.WeaponPos_Gun = playermodel.WeaponPos_Gun;
            this.diandanqiangPos = playermodel.diandanqiangPos;
            listRender = playermodel.listRender;
        }
        yield return null;

    }


    /// <summary>
    /// Runs on every enable, including the one started by OnTweenScaleFinish, and rebuilds the
    /// equipped weapon from scratch.
    /// </summary>
    void OnEnable()
    {

        // These are static events, so the handlers have to be removed in OnDisable; otherwise a
        // disabled or destroyed player would still receive holds.
        Joystick.On_JoystickHolding += OnDropBomb;
        Joystick.On_JoystickMoveEnd += OnShootEnd;
        model.gameObject.SetActive(true);
        if (UIManager.Instance)
        {
            // Resets the level experience shown on the in-game page each time control is enabled.
            UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().curLevelExp = 0;
            UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().InitLvLabel();
        }
        ts.enabled = true;
        ts.PlayForward();
        // StopAllCoroutines in OnDisable can stop BombCooling before it clears these flags, so
        // they are reset here; without this, firing would stay blocked.
        IsDrop = false;
        IsStartShootCooling = false;
        //加载当前选择的武器.玩家的武器.
        if (Player.Instance)
        {


            anim_bomb.gameObject.SetActive(false);
            anim_gatling.gameObject.SetActive(false);
            anim_gongjian.gameObject.SetActive(false);
            gongjian.gameObject.SetActive(false);
            anim_feibiao.gameObject.SetActive(false);
            anim_raygun.gameObject.SetActive(false);
            shandian.gameObject.SetActive(false);
            effects_gatling.SetActive(false);
            if (anim_FireBottle)
            {
                Destroy(anim_FireBottle);
            }
            if (anim_diandanqiang)
            {
                Destroy(anim_diandanqiang);

            }
            switch (Player.Instance.Gun)
            {
                case KPIFGun.Bomb:
                    {
                        anim.runtimeAnimatorController = anim_2;

                        anim_bomb.gameObject.SetActive(true);
                        bomb = Resources.Load("Prefabs/bullet/Bomb") as GameObject;
                        break;
                    }
                case KPIFGun.Arrow:
                    {
                        anim.runtimeAnimatorController = anim_3;

                        anim_gongjian.gameObject.SetActive(true);
                        gongjian.gameObject.SetActive(true);
                        arrow = Resources.Load("Prefabs/bullet/Arrow1") as GameObject;
                        break;
                    }
                case KPIFGun.Bullet:
                    {
                        anim.runtimeAnimatorController = anim_1;

                        anim_gatling.gameObject.SetActive(true);
                        effects_gatling.SetActive(false);
                        bullet = Resources.Load("Prefabs/bullet/Bullet1") as GameObject;
                        break;
                    }
                case KPIFGun.Dart:
                    {
                        anim.runtimeAnimatorController = anim_4;

                        anim_feibiao.gameObject.SetActive(true);
                        dart = Resources.Load("Prefabs/bullet/Dart1") as GameObject;
                        break;
                    }
                case KPIFGun.RayGun:
                    {
                        anim.runtimeAnimatorController = anim_5;

                        anim_raygun.gameObject.SetActive(true);
                        ray = Resources.Load("Prefabs/bullet/Ray") as GameObject;
                        break;
                    }
                case KPIFGun.Huoyaoping:
                    {

                        anim.runtimeAnimatorController = anim_4;
                        //武器实例化
                        GameObject FireBottle = Resources.Load("Prefabs/bullet/FireBottle") as GameObject;
                        anim_FireBottle = Instantiate(FireBottle, FireBottle.transform.position, FireBottle.transform.rotation);
                        anim_FireBottle.transform.parent = WeaponPos;
                        anim_FireBottle.transform.localScale = Vector3.one;
                        anim_FireBottle.transform.localPosition = Vector3.zero;
                        anim_FireBottle.transform.localRotation = Quaternion.identity;
                        fire_bottle = Resources.Load("Prefabs/bullet/fire_bottle") as GameObject;
                        break;
                    }
                case KPIFGun.Duqidan:
                    {

                        anim.runtimeAnimatorController = anim_4;
                        GameObject Duqidan = Resources.Load("Prefabs/bullet/Duqidan") as GameObject;
                        anim_FireBottle = Instantiate(Duqidan, Duqidan.transform.position, Duqidan.transform.rotation);
                        anim_FireBottle.transform.parent = DuqidanPos;
                        anim_FireBottle.transform.localScale = Vector3.one * 0.6f;
                        anim_FireBottle.transform.localPosition = Vector3.zero;
                        anim_FireBottle.transform.localRotation = Quaternion.identity;
                        duqidan = Resources.Load("Prefabs/bullet/duqidan_gas") as GameObject;
                        break;
                    }
                case KPIFGun.Huoqiu:
                    {
                        anim.runtimeAnimatorController = anim_4;
                        GameObject HuoQiu = Resources.Load("Prefabs/bullet/FireBall") as GameObject;
                        anim_FireBottle = Instantiate(HuoQiu, HuoQiu.transform.position, HuoQiu.transform.rotation);
                        anim_FireBottle.transform.parent = DuqidanPos;
                        anim_FireBottle.transform.localScale = Vector3.one * 0.4f;
                        anim_FireBottle.transform.localPosition = Vector3.zero;
                        anim_FireBottle.transform.localRotation = Quaternion.identity;
                        huoqiu = Resources.Load("Prefabs/bullet/fire_ball") as GameObject;
                        break;
                    }
                case KPIFGun.Jiguangqiang:
                    {
                        anim.runtimeAnimatorController = anim_5;
                        //武器实例化

                        GameObject jiguangqiangPrefab = Resources.Load("Prefabs/bullet/LaserGun") as GameObject;
                        anim_diandanqiang = Instantiate(jiguangqiangPrefab);
                        anim_diandanqiang.transform.parent = WeaponPos_Gun;
                        anim_diandanqiang.transform.localPosition = Vector3.zero;
                        anim_diandanqiang.transform.localRotation = Quaternion.identity;
                        //武器激光实例化;
                        jiguang = Resources.Load("Prefabs/bullet/jiguang1") as GameObject;

                        // The beam is attached at once here. The OnLoadBullet call below then
                        // destroys this gun and beam and builds the pair again from the level's
                        // beam prefab.
                        jiguang_bullet = Instantiate(jiguang, jiguang.transform.position, jiguang.transform.rotation);
                        jiguang_bullet.transform.parent = anim_diandanqiang.transform;
                        jiguang_bullet.transform.localPosition = new Vector3(0, -1.7f, 0.185f);
                        jiguang_bullet.transform.localRotation = Quaternion.identity;
                        break;
                    }
                case KPIFGun.Diandanqiang:
                    {
                        anim.runtimeAnimatorController = anim_5;
                        //武器实例化

                        GameObject diandanqiangPrefab = Resources.Load("Prefabs/bullet/ElectricityPlay") as GameObject;
                        anim_diandanqiang = Instantiate(diandanqiangPrefab);
                        anim_diandanqiang.transform.parent = diandanqiangPos;
                        anim_diandanqiang.transform.localPosition = Vector3.zero;
                        anim_diandanqiang.transform.localRotation = Quaternion.identity;
                        diandan = Resources.Load("Prefabs/bullet/diandan1") as GameObject;
                        break;
                    }
            }
            OnLoadBullet(Player.Instance.ShootRange + 1);
        }
    }

    /// <summary>
    /// Stopping every coroutine also stops the acceleration drain, the deceleration recovery and
    /// the shot cooling, so their final steps (speed reset, flag clearing) do not run.
    /// </summary>
    void OnDisable()
    {
        Joystick.On_JoystickHolding -= OnDropBomb;
        Joystick.On_JoystickMoveEnd -= OnShootEnd;
        StopAllCoroutines();
    }

    /// <summary>
    /// Hides the out-of-ammo tip as soon as ammo is above zero again, without waiting for a shot.
    /// </summary>
    void Update()
    {
        if (Player.Instance.BulletNum_Cur > 0 && UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().BulletLackTip.activeInHierarchy)
        {
            UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().BulletLackTip.SetActive(false);
        }


        // Keyboard shortcut that cycles through the weapons. The enum value is taken after the
        // increment, so the first press equips value 1. Once gunCycleIndex reaches 10, the next
        // press starts again from value 1.
        if (Input.GetKeyDown(KeyCode.C) && !isenter)
        {
            isenter = true;
            gunCycleIndex++;
            OnChangeGun((KPIFGun)gunCycleIndex);
            if (gunCycleIndex >= 10)
            {
                gunCycleIndex = 0;
            }
            isenter = false;
        }
    }

    //摇杆控制移动
    public void JoyStickControlMove(Vector2 direction)
    {

        // On map index 4 while IsTrainStop is false, every move asks trainWindow to hide its
        // movement guide.
        if (MapMgr.Instance.index == 4 && !UIManager.Instance.IsTrainStop)
        {
            //隐藏小怪移动引导
            UIManager.Instance.trainWindow.OnHideMoveGuide();
        }

        
        // Moving ends the standing shield and removes its defense bonus before the animation is
        // updated.
        OnHideJinggangzhao();

        // Speed is the squared stick length with no square root taken: (0.6, 0.8) gives 1.0 and
        // (0.3, 0.4) gives 0.25.
        anim.SetFloat("Speed", (direction.x * direction.x) + (direction.y * direction.y));
        // Each state writes its own Direction value for walking. These differ from the values
        // OnDropBomb writes while firing and from the rest value of -2.
        switch (playerstate)
        {
            case PlayerState.Normal:
                anim.SetFloat("Direction", -1);
                break;
            case PlayerState.Accelerate:
                anim.SetFloat("Direction", 1);
                break;
            case PlayerState.Upward:
                anim.SetFloat("Direction", 2.3f);
                break;
            case PlayerState.Downward:
                anim.SetFloat("Direction", 3.3f);
                break;
        }
        // The run sound is requested on every call.
        Player.Instance.OnPlayAudio(Player.Instance.ac_run);
    }

    //取消摇杆的控制
    public void OnJoyStickControlMoveEnd()
    {
        // The same rest value that OnShootEnd writes.
        anim.SetFloat("Direction", -2f);
        anim.SetFloat("Speed", 0f);

        // Standing still with IsShield set takes a shield from the pool at the player's position
        // and adds 30 defense. OnHideJinggangzhao takes the 30 back when movement resumes, but
        // only if that shield is still active.
        if (Player.Instance.IsShield)
        {
            Player.Instance.IsShield = true;

            jinggaozhao = BulletPool.Get(Player.Instance.jingzhihudunPrefab.name, Player.Instance.transform.position, Player.Instance.jingzhihudunPrefab.transform.rotation, "Prefabs/prop/");
            jinggaozhao.GetComponent<jingzhihuduan>().idx = Player.Instance.Idx;
            Player.Instance.Defense += 30;

        }
    }

    // 丢炸弹
    public void OnDropBomb(Joystick joystick)
    {
        // Kept so PlayerShoot can recolour this stick's thumb.
        joy = joystick;
        float x = joystick.JoystickAxis.x;
        float y = joystick.JoystickAxis.y;
        //设置方向
        if (x != 0 || y != 0)
        {
            // Faces the stick direction on the ground plane: axis (1, 0) looks one unit along +x
            // at the player's own height. A centred stick keeps the current facing.
            this.transform.LookAt(new Vector3(this.transform.position.x + x, this.transform.position.y, this.transform.position.z + y));
        }

        // Speed is forced to 1 so that the player state decides the firing Direction value below.
        anim.SetFloat("Speed", 1);

        OnShootStart = false;
        // The gatling animator's shoot flag is raised for every weapon, not only the gatling.
        anim_gatling.SetBool("shoot", true);
        if (anim.GetFloat("Speed") > 0.1)
        {
            switch (playerstate)
            {
                case PlayerState.Normal:
                    anim.SetFloat("Direction", -0.4f);
                    break;
                case PlayerState.Accelerate:
                    anim.SetFloat("Direction", 0.5f);
                    break;
                case PlayerState.Upward:
                    anim.SetFloat("Direction", 2);
                    break;
                case PlayerState.Downward:
                    anim.SetFloat("Direction", 4);
                    break;
            }
        }
        else
        {
            anim.SetFloat("Speed", 1);
            anim.SetFloat("Direction", 0);
        }
        PlayerShoot();
    }

    public void OnTouchUpDropBomb()
    {
    }

    // 加特林操作,长按攻击
    public void OnShoot()
    {
        // Bomb is excluded here; every other weapon goes through the same ammo and IsDrop checks
        // in PlayerShoot.
        if (Player.Instance.Gun != KPIFGun.Bomb)
        {
            OnShootStart = true;
            anim_gatling.SetBool("shoot", true);
            PlayerShoot();
        }
    }

    // 加特林操作,停止攻击
    public void OnShootEnd(Joystick joy)
    {
        // Subscribed to Joystick.On_JoystickMoveEnd. It clears the firing animation and the
        // gatling muzzle effect, but not IsDrop, which is left to BombCooling.
        OnShootStart = false;
        anim_gatling.SetBool("shoot", false);
        anim.SetFloat("Direction", -2f);
        effects_gatling.SetActive(false);
    }

    // 冷却时间,动画判断.
    IEnumerator BombCooling()
    {
        // Total time before the flags clear: Bomb waits 1 + 0.43 = 1.43 s and shows the held bomb
        // again after 1 s. Dart, Arrow and the three throwables wait 0.7 + 0.03 = 0.73 s and show
        // their held part again after 0.7 s. Every other weapon waits 0.5 s.
        if (!IsStartShootCooling)
        {
            IsStartShootCooling = true;
            if (Player.Instance.Gun == KPIFGun.Bomb)
            {
                yield return new WaitForSeconds(1);
                // The equipped weapon is checked again after each wait because OnChangeGun can
                // switch it during the cooling.
                if (Player.Instance.Gun == KPIFGun.Bomb && anim_bomb.gameObject)
                {
                    anim_bomb.gameObject.SetActive(true);

                }
                yield return new WaitForSeconds(0.43f);
            }
            else if (Player.Instance.Gun == KPIFGun.Dart || Player.Instance.Gun == KPIFGun.Arrow

        || Player.Instance.Gun == KPIFGun.Huoyaoping || Player.Instance.Gun == KPIFGun.Duqidan || Player.Instance.Gun == KPIFGun.Huoqiu)
            {
                yield return new WaitForSeconds(0.7f);
                if (Player.Instance.Gun == KPIFGun.Dart && anim_feibiao.gameObject)
                {
                    anim_feibiao.gameObject.SetActive(true);
                }
                if (Player.Instance.Gun == KPIFGun.Huoyaoping || Player.Instance.Gun == KPIFGun.Duqidan || Player.Instance.Gun == KPIFGun.Huoqiu)
                {
                    if (anim_FireBottle.gameObject)
                    {

                        anim_FireBottle.gameObject.SetActive(true);
                    }
                }
                if (Player.Instance.Gun == KPIFGun.Arrow && gongjian.gameObject)
                {
                    gongjian.gameObject.SetActive(true);
                }
                yield return new WaitForSeconds(0.03f);
            }
            else
            {
                yield return new WaitForSeconds(0.5f);
                // RayGun lightning and the laser beam are hidden after 0.5 s, so a beam shows for
                // one cooling period per accepted shot.
                shandian.gameObject.SetActive(false);
                if (jiguang_bullet)
                {
                    jiguang_bullet.gameObject.SetActive(false);
                }
            }

            IsDrop = false;
            IsStartShootCooling = false;
        }
    }

    // 冷却加特林长按射击时间.
    IEnumerator BulletCooling(int i)
    {
        // Fires i pooled bullets from bombTrans, 0.05 s apart. PlayerShoot passes 5, so shots
        // leave at 0, 0.05, 0.1, 0.15 and 0.2 s. Each lives 0.2 + 0.1 × ShootDis seconds before it
        // is recycled; ShootDis 3 gives 0.5 s.
        switch (Player.Instance.ShootRange)//type_2
        {
            case 0:
                // Range 0 reaches the recycling component through the Bullet component's
                // goSetFlase.
                for (int j = 1; j <= i; j++)
                {
                    GameObject go = BulletPool.Get(bullet.name, bombTrans.position, bombTrans.rotation, "Prefabs/bullet/");
                    go.GetComponent<Bullet>().goSetFlase.RecycleTime = 0.2f + Player.Instance.ShootDis * 0.1f;
                    SetInfoTypePlayer(go);
                    SetGunInfo(go);
                    go.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
            case 1:
            case 2:
                // Ranges 1 and 2 read GameObjectSetFalse straight from the bullet object, so those
                // level prefabs need that component on their root.
                for (int j = 1; j <= i; j++)
                {
                    GameObject go = BulletPool.Get(bullet.name, bombTrans.position, bombTrans.rotation, "Prefabs/bullet/");
                    go.GetComponent<GameObjectSetFalse>().RecycleTime = 0.2f + Player.Instance.ShootDis * 0.1f;
                    SetInfoTypePlayer(go);
                    SetGunInfo(go);
                    go.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
            default:
                for (int j = 1; j <= i; j++)
                {
                    // Ranges 3 and above load Bullet1 again on every pass, so they fire from
                    // Bullet1's pool whatever OnLoadBullet loaded.
                    bullet = Resources.Load("Prefabs/bullet/Bullet1") as GameObject;
                    GameObject go = BulletPool.Get(bullet.name, bombTrans.position, bombTrans.rotation, "Prefabs/bullet/");
                    go.GetComponent<Bullet>().goSetFlase.RecycleTime = 0.2f + Player.Instance.ShootDis * 0.1f;
                    SetInfoTypePlayer(go);
                    SetGunInfo(go);
                    go.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;//设置子弹击退父对象
                    yield return new WaitForSeconds(0.05f);
                }
                break;
        }

    }



    // 冷却电弹枪的枪口射击时间.
    IEnumerator DiandanCooling(int i)
    {
        // Follows the same pattern as BulletCooling using diandan prefabs; PlayerShoot passes 1,
        // so each call fires one shot. Lifetime is 0.3 + 0.1 × ShootDis for range 0 and for 3 and
        // above, and 0.2 + 0.1 × ShootDis for ranges 1 and 2; ShootDis 2 gives 0.5 s or 0.4 s.
        switch (Player.Instance.ShootRange)//type_2
        {
            case 0:
                for (int j = 1; j <= i; j++)
                {
                    GameObject go = BulletPool.Get(diandan.name, bombTrans.position, bombTrans.rotation, "Prefabs/bullet/");
                    go.GetComponent<Bullet>().goSetFlase.RecycleTime = 0.3f + Player.Instance.ShootDis * 0.1f;
                    SetInfoTypePlayer(go);
                    SetGunInfo(go);
                    go.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
            case 1:
            case 2:
                for (int j = 1; j <= i; j++)
                {
                    GameObject go = BulletPool.Get(diandan.name, bombTrans.position, bombTrans.rotation, "Prefabs/bullet/");
                    go.GetComponent<GameObjectSetFalse>().RecycleTime = 0.2f + Player.Instance.ShootDis * 0.1f;
                    SetInfoTypePlayer(go);
                    SetGunInfo(go);
                    go.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
            default:
                for (int j = 1; j <= i; j++)
                {
                    // Ranges 3 and above load diandan1 again on every pass, so they fire from
                    // diandan1's pool whatever OnLoadBullet loaded.
                    diandan = Resources.Load("Prefabs/bullet/diandan1") as GameObject;
                    GameObject go = BulletPool.Get(diandan.name, bombTrans.position, bombTrans.rotation, "Prefabs/bullet/");
                    go.GetComponent<Bullet>().goSetFlase.RecycleTime = 0.3f + Player.Instance.ShootDis * 0.1f;
                    SetInfoTypePlayer(go);
                    SetGunInfo(go);
                    go.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;//设置子弹击退父对象
                    yield return new WaitForSeconds(0.05f);
                }
                break;
        }

    }


    // 加速
    public void OnAccelerate()
    {
        // Works as a toggle: Normal goes to Accelerate, and any other state, including Upward and
        // Downward, goes back to Normal with speed 4.
        if (playerstate == PlayerState.Normal)
        {
            playerstate = PlayerState.Accelerate;
            etcj.axisX.speed = 8;
            etcj.axisY.speed = 8;
            Player.Instance.eff_smoke.gameObject.SetActive(true);
        }
        else
        {
            playerstate = PlayerState.Normal;
            etcj.axisX.speed = 4;
            etcj.axisY.speed = 4;
            Player.Instance.eff_smoke.gameObject.SetActive(false);
        }
        // One drain runs at a time, and only while accelerating.
        StopCoroutine("AccelerateFinish");
        if (playerstate == PlayerState.Accelerate)
        {
            StartCoroutine("AccelerateFinish");
        }
    }

    // 加速结束
    IEnumerator AccelerateFinish()
    {
        // Checks AccelNum_Cur every 0.5 s and asks the in-game page to take 0.5 each time. The
        // loop never changes AccelNum_Cur itself, so it ends only once that value is zero or
        // below; with zero at the start, the reset below happens at once.
        while (Player.Instance.AccelNum_Cur > 0)
        {
            yield return new WaitForSeconds(0.5f);
            UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().MinusAccelBall(0.5f);
        }
        // Ends acceleration with the same state, speed and effect values as the second branch of
        // OnAccelerate.
        playerstate = PlayerState.Normal;
        etcj.axisX.speed = 4f;
        etcj.axisY.speed = 4f;
        Player.Instance.eff_smoke.gameObject.SetActive(false);
    }

    // 重新开始游戏.测试使
    public void OnRestart()
    {
        // Loads the scene at build index 0.
        Application.LoadLevel(0);
    }

    // 发射子弹
    bool OnShootStart = false;
    /// <summary>
    /// Spends one ammo for each accepted shot and then blocks further shots until BombCooling ends.
    /// A call while IsDrop is set still updates the tip and the thumb but spends nothing.
    /// </summary>
    void PlayerShoot()
    {
        if (MapMgr.Instance.index == 4 && !UIManager.Instance.IsTrainStop)
        {
            //关闭射击引导
            UIManager.Instance.trainWindow.OnHideShootGuide();
        }
        // Out of ammo: shows the tip, greys the thumb and hides the held weapon parts. Nothing
        // fires and IsDrop keeps its value.
        if (Player.Instance.BulletNum_Cur <= 0)
        {
            UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().BulletLackTip.SetActive(true);
            if (joy) {
                joy.thumb.spriteName = thumb_image_hui.name;
            }
            if (joy)
            {
                joy.thumb.spriteName = thumb_image_hui.name;
            }

            effects_gatling.SetActive(false);
            gongjian.gameObject.SetActive(false);
            anim_feibiao.gameObject.SetActive(false);
            anim_bomb.gameObject.SetActive(false);
            if (anim_FireBottle)
            {
                anim_FireBottle.gameObject.SetActive(false);
            }
        }
        else
        {
            if (UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().BulletLackTip.activeInHierarchy)
            {
                UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().BulletLackTip.SetActive(false);
            }
            if (joy)
            {
                joy.thumb.spriteName = thumb_image_liang.name;
            }
            if (IsDrop)
            {
                return;
            }

            GameObject go = null;
            // Bomb, Arrow, Dart and the three throwables only raise the animator's Drop flag;
            // their projectile is spawned later by OnDropBomb1 or OnDartArrowShoot. Bullet and
            // Diandanqiang start pooled shots now, and RayGun and Jiguangqiang turn on a standing
            // beam.
            switch (Player.Instance.Gun)
            {
                case KPIFGun.Bomb:
                    anim.SetBool("Drop", true);
                    break;
                case KPIFGun.Arrow:

                    gongjian.gameObject.SetActive(true);
                    anim.SetBool("Drop", true);

                    break;
                case KPIFGun.Bullet:

                    effects_gatling.SetActive(true);
                    StartCoroutine(BulletCooling(5));
                    break;
                case KPIFGun.Dart:

                    anim_feibiao.gameObject.SetActive(true);
                    anim.SetBool("Drop", true);

                    break;
                case KPIFGun.RayGun:

                    shandian.gameObject.SetActive(true);
                    // The same lightning object is reused for every shot, so its owner, player tag
                    // and gun stats are written again each time.
                    shandian.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
                    SetInfoTypePlayer(shandian);
                    SetGunInfo(shandian);
                    break;
                case KPIFGun.Jiguangqiang:
                    jiguang_bullet.gameObject.SetActive(true);
                    jiguang_bullet.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
                    SetInfoTypePlayer(jiguang_bullet);
                    SetGunInfo(jiguang_bullet);
                    break;
                case KPIFGun.Diandanqiang:
                    effects_gatling.SetActive(true);
                    StartCoroutine(DiandanCooling(1));
                    break;
                case KPIFGun.Huoyaoping:
                    anim_FireBottle.gameObject.SetActive(true);
                    anim.SetBool("Drop", true);
                    break;
                case KPIFGun.Duqidan:
                    anim_FireBottle.gameObject.SetActive(true);
                    anim.SetBool("Drop", true);
                    break;
                case KPIFGun.Huoqiu:
                    anim_FireBottle.gameObject.SetActive(true);
                    anim.SetBool("Drop", true);
                    break;
            }
            // Ammo is taken for every weapon, beams included, once per accepted shot.
            UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().MinusBulletBall(1);

            // 玩家攻击时小跟班进入攻击状态.
            if (Player.Instance.Xiaogenban)
            {
                Player.Instance.xiaogenban.GetComponent<xiaogenban>().OnRobotStateChange(RobotState.Attack);
            }

            IsDrop = true;
            // StartCoroutine on an inactive object fails, so the cooling starts only while this
            // component is active; otherwise IsDrop stays true until OnEnable or a weapon change
            // clears it.
            if (this.isActiveAndEnabled)
            {
                StartCoroutine(BombCooling());
            }
            
        }
    }



    /// <summary>
    /// Spawns a new bomb at bombPos (instantiated, not pooled) with the player tag and stats, hides
    /// the held bomb and lowers Drop; the string argument is not read. It needs bomb to be loaded,
    /// which only happens while Bomb is equipped.
    /// </summary>
    public void OnDropBomb1(string s)
    {
        anim_bomb.gameObject.SetActive(false);
        GameObject bombTemp = Instantiate(bomb, bombPos.position, bombPos.rotation);
        SetGunInfo(bombTemp);
        SetInfoTypePlayer(bombTemp);
        bombTemp.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
        anim.SetBool("Drop", false);
    }

    /// <summary>
    /// Spawns the thrown projectiles that PlayerShoot left to the animation. "Dart" covers Dart and
    /// the three throwables, chosen by the equipped weapon, and "Arrow" fires an arrow; any other
    /// string does nothing. The comparison is ordinal and case-sensitive.
    /// </summary>
    public void OnDartArrowShoot(string s)
    {
        if (s.Equals("Dart"))
        {
            // Under "Dart", a weapon outside these four cases spawns nothing and leaves Drop
            // raised.
            switch (Player.Instance.Gun)
            {

                case KPIFGun.Dart:
                    anim_feibiao.gameObject.SetActive(false);
                    GameObject dartTemp = Instantiate(dart, feibiaoPos.position, feibiaoPos.rotation);
                    SetInfoTypePlayer(dartTemp);
                    SetGunInfo(dartTemp);
                    dartTemp.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
                    anim.SetBool("Drop", false);
                    break;
                case KPIFGun.Duqidan:
                    anim_FireBottle.gameObject.SetActive(false);
                    GameObject go1 = Instantiate(duqidan, feibiaoPos.position, feibiaoPos.rotation);
                    SetInfoTypePlayer(go1);
                    SetGunInfo(go1);
                    go1.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
                    anim.SetBool("Drop", false);
                    break;
                case KPIFGun.Huoyaoping:
                    anim_FireBottle.gameObject.SetActive(false);
                    GameObject go = Instantiate(fire_bottle, feibiaoPos.position, feibiaoPos.rotation);
                    SetInfoTypePlayer(go);
                    SetGunInfo(go);
                    go.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
                    anim.SetBool("Drop", false);
                    break;
                case KPIFGun.Huoqiu:
                    anim_FireBottle.gameObject.SetActive(false);
                    GameObject go2 = Instantiate(huoqiu, feibiaoPos.position, feibiaoPos.rotation);
                    SetInfoTypePlayer(go2);
                    SetGunInfo(go2);
                    go2.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
                    anim.SetBool("Drop", false);
                    break;
            }
        }
        else if (s.Equals("Arrow"))
        {
            // The arrow path does not check the equipped weapon before it spawns from arrow and
            // gongjianPos.
            gongjian.gameObject.SetActive(false);
            GameObject arrowTemp = Instantiate(arrow, gongjianPos.position, gongjianPos.rotation);
            SetInfoTypePlayer(arrowTemp);
            SetGunInfo(arrowTemp);
            arrowTemp.GetComponent<InfoType>().ParentGo = Player.Instance.gameObject;
            anim.SetBool("Drop", false);
        }
    }

    //改变枪的类型.
    public void OnChangeGun(KPIFGun guntype)
    {
        //更改武器类型信息.
        string propName = string.Empty;
        string propTip = string.Empty;
        // Gun is set before OnLoadBullet because that method chooses its prefabs from
        // Player.Instance.Gun.
        Player.Instance.Gun = guntype;

        //子弹重新加载.
        OnLoadBullet(Player.Instance.ShootRange + 1);
        //隐藏当前所有武器模型
        anim_bomb.gameObject.SetActive(false);
        anim_gatling.gameObject.SetActive(false);
        anim_gongjian.gameObject.SetActive(false);
        gongjian.gameObject.SetActive(false);
        anim_feibiao.gameObject.SetActive(false);
        anim_raygun.gameObject.SetActive(false);
        shandian.gameObject.SetActive(false);
        effects_gatling.SetActive(false);
        if (anim_FireBottle)
        {
            Destroy(anim_FireBottle);
        }
        // For Jiguangqiang this destroys the gun that OnLoadBullet has just built, and its beam
        // goes with it as a child. The block below builds a new pair from the beam prefab that
        // OnLoadBullet loaded.
        if (anim_diandanqiang)
        {
            Destroy(anim_diandanqiang);

        }

        // Hides a beam that survived without its gun, so it does not show on the next weapon.
        if (jiguang_bullet)
        {
            jiguang_bullet.gameObject.SetActive(false);
        }
        // The type blocks are separate ifs, but at most one matches. Each clears IsDrop so the new
        // weapon can fire at once; a BombCooling still running finishes and clears the flags
        // again.
        if (guntype == KPIFGun.Bomb)
        {
            IsDrop = false;
            Player.Instance.Gun = KPIFGun.Bomb;
            anim.runtimeAnimatorController = anim_2;
            anim.SetFloat("Speed", 1f);
            anim_bomb.gameObject.SetActive(true);
            propName = "手投弹";
            propTip = "可以向目标投射炸弹";
        }
        if (guntype == KPIFGun.Bullet)
        {
            IsDrop = false;
            Player.Instance.Gun = KPIFGun.Bullet;
            anim.runtimeAnimatorController = anim_1;
            anim_gatling.gameObject.SetActive(true);
            effects_gatling.SetActive(false);

            propName = "加特林";
            propTip = "以快速的发射方式向目标进行攻击";
        }
        if (guntype == KPIFGun.Arrow)
        {
            IsDrop = false;
            Player.Instance.Gun = KPIFGun.Arrow;
            anim.runtimeAnimatorController = anim_3;
            anim_gongjian.gameObject.SetActive(true);
            gongjian.gameObject.SetActive(true);
            propName = "弓箭";
            propTip = "可以向目标发射箭";

        }
        if (guntype == KPIFGun.Dart)
        {
            IsDrop = false;
            Player.Instance.Gun = KPIFGun.Dart;
            anim.runtimeAnimatorController = anim_4;
            anim_feibiao.gameObject.SetActive(true);

            propName = "飞镖";
            propTip = "可以向目标扔出飞镖";

        }
        if (guntype == KPIFGun.RayGun)
        {
            IsDrop = false;
            Player.Instance.Gun = KPIFGun.RayGun;
            anim.runtimeAnimatorController = anim_5;
            anim_raygun.gameObject.SetActive(true);

            propName = "电击枪";
            propTip = "可以向目标发射闪电激光";

        }
        if (guntype == KPIFGun.Jiguangqiang)
        {
            IsDrop = false;
            Player.Instance.Gun = KPIFGun.Jiguangqiang;
            anim.runtimeAnimatorController = anim_5;
            //武器实例化
            GameObject jiguangqiangPrefab = Resources.Load("Prefabs/bullet/LaserGun") as GameObject;
            anim_diandanqiang = Instantiate(jiguangqiangPrefab, jiguangqiangPrefab.transform.position, jiguangqiangPrefab.transform.rotation);
            anim_diandanqiang.transform.parent = WeaponPos_Gun;
            anim_diandanqiang.transform.localPosition = Vector3.zero;
            anim_diandanqiang.transform.localRotation = Quaternion.identity;
            //武器激光实例化;
            jiguang_bullet = Instantiate(jiguang, jiguang.transform.position, jiguang.transform.rotation);
            jiguang_bullet.transform.parent = anim_diandanqiang.transform;
            jiguang_bullet.transform.localPosition = new Vector3(0, -1.7f, 0.185f);
            jiguang_bullet.transform.localRotation = Quaternion.identity;

            propName = "激光枪";
            propTip = "可以向目标发射激光";

        }
        if (guntype == KPIFGun.Diandanqiang)
        {
            IsDrop = false;
            Player.Instance.Gun = KPIFGun.Diandanqiang;
            anim.runtimeAnimatorController = anim_5;
            //武器实例化
            GameObject diandanqiangPrefab = Resources.Load("Prefabs/bullet/ElectricityPlay") as GameObject;
            anim_diandanqiang = Instantiate(diandanqiangPrefab, diandanqiangPrefab.transform.position, diandanqiangPrefab.transform.rotation);
            anim_diandanqiang.transform.parent = diandanqiangPos;
            anim_diandanqiang.transform.localPosition = Vector3.zero;
            anim_diandanqiang.transform.localRotation = Quaternion.identity;
            propName = "电弹枪";
            propTip = "武器发射铁弹电球";

        }
        if (guntype == KPIFGun.Huoyaoping)
        {
            IsDrop = false;
            Player.Instance.Gun = KPIFGun.Huoyaoping;
            anim.runtimeAnimatorController = anim_4;
            //武器实例化
            GameObject FireBottle = Resources.Load("Prefabs/bullet/FireBottle") as GameObject;
            anim_FireBottle = Instantiate(FireBottle, FireBottle.transform.position, FireBottle.transform.rotation);
            anim_FireBottle.transform.parent = WeaponPos;
            anim_FireBottle.transform.localScale = Vector3.one;
            anim_FireBottle.transform.localPosition = Vector3.zero;
            anim_FireBottle.transform.localRotation = Quaternion.identity;
            propName = "火药瓶";
            propTip = "可以向目标扔出火药瓶，威力十分惊人";

        }
        if (guntype == KPIFGun.Duqidan)
        {
            IsDrop = false;
            Player.Instance.Gun = KPIFGun.Duqidan;
            anim.runtimeAnimatorController = anim_4;
            GameObject Duqidan = Resources.Load("Prefabs/bullet/Duqidan") as GameObject;
            anim_FireBottle = Instantiate(Duqidan, Duqidan.transform.position, Duqidan.transform.rotation);
            anim_FireBottle.transform.parent = DuqidanPos;
            anim_FireBottle.transform.localScale = Vector3.one * 0.6f;
            anim_FireBottle.transform.localPosition = Vector3.zero;
            anim_FireBottle.transform.localRotation = Quaternion.identity;
            propName = "毒气弹";
            propTip = "可以向目标扔出恐怖的毒气弹";

        }
        if (guntype == KPIFGun.Huoqiu)
        {
            IsDrop = false;
            Player.Instance.Gun = KPIFGun.Huoqiu;
            anim.runtimeAnimatorController = anim_4;
            GameObject HuoQiu = Resources.Load("Prefabs/bullet/FireBall") as GameObject;
            anim_FireBottle = Instantiate(HuoQiu, HuoQiu.transform.position, HuoQiu.transform.rotation);
            anim_FireBottle.transform.parent = DuqidanPos;
            anim_FireBottle.transform.localScale = Vector3.one * 0.4f;
            anim_FireBottle.transform.localPosition = Vector3.zero;
            anim_FireBottle.transform.localRotation = Quaternion.identity;
            propName = "火球";
            propTip = "可以向目标扔出火球";

        }
        // A type that no block matches shows the tip with both strings empty.
        UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().Proptip.OnShowPropTip(propName, propTip);

        //切换武器后根据玩家状态重置颜色(是否处于透明状态)
        if (IsInGrass)
        {
            foreach (SkinnedMeshRenderer item in listRender)
            {
                item.material.SetFloat("_Mode", 3);
                item.material.SetColor("_Color", new Color(1, 1, 1, 0));
                item.material.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
                item.material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.DstAlpha);
                item.material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.DstAlpha);
                item.material.SetInt("_ZWrite", 0);
                item.material.DisableKeyword("_ALPHATEST_ON");
                item.material.EnableKeyword("_ALPHABLEND_ON");
                item.material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
                item.material.renderQueue = 3000;
            }
        }
    }
    /// <summary>
    /// 获得玩家状态
    /// </summary>
    /// <returns></returns>
    public PlayerState GetPlayerState()
    {
        return playerstate;
    }

    /// <summary>
    /// 改变玩家状态,如加速状态.
    /// </summary>
    /// <param name="playerstate">Playerstate.</param>
    public void OnChangePlayerState(PlayerState playerstate)
    {
        // Sets the state without changing joystick speed or the acceleration drain, unlike
        // OnAccelerate.
        this.playerstate = playerstate;
    }

    /// <summary>
    /// 隐藏玩家模型
    /// </summary>
    public void OnHideModel()
    {
        // An alpha-0 colour, no emission, DstAlpha on both blend factors and depth writes off make
        // the renderers see-through. IsInGrass makes OnChangeGun keep this look.
        IsInGrass = true;
        foreach (SkinnedMeshRenderer item in listRender)
        {
            item.material.SetFloat("_Mode", 3);
            item.material.SetColor("_Color", new Color(1, 1, 1, 0));
            item.material.SetColor("_EmissionColor", new Color(0f, 0f, 0f));
            item.material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.DstAlpha);
            item.material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.DstAlpha);
            item.material.SetInt("_ZWrite", 0);
            item.material.DisableKeyword("_ALPHATEST_ON");
            item.material.EnableKeyword("_ALPHABLEND_ON");
            item.material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
            item.material.renderQueue = 3000;
        }
    }

    /// <summary>
    /// 显示玩家模型
    /// </summary>
    public void OnShowModel()
    {
        // Alpha 1, grey emission of 0.86, One/Zero blending and depth writes on; Start applies the
        // same set. The render queue is 3000 in both looks.
        IsInGrass = false;
        foreach (SkinnedMeshRenderer item in listRender)
        {
            item.material.SetFloat("_Mode", 0);
            item.material.SetColor("_Color", new Color(1, 1, 1, 1));
            item.material.SetColor("_EmissionColor", new Color(0.86f, 0.86f, 0.86f));
            item.material.SetInt("_SrcBlend", (int)UnityEngine.Rendering.BlendMode.One);
            item.material.SetInt("_DstBlend", (int)UnityEngine.Rendering.BlendMode.Zero);
            item.material.SetInt("_ZWrite", 1);
            item.material.DisableKeyword("_ALPHATEST_ON");
            item.material.EnableKeyword("_ALPHABLEND_ON");
            item.material.DisableKeyword("_ALPHAPREMULTIPLY_ON");
            item.material.renderQueue = 3000;
        }
    }

    /// <summary>
    /// 减速.
    /// </summary>
    public void OnDecelerate()
    {
        // Sets speed 2 and schedules one recovery 2 s after the first call. Calls inside that
        // window set speed 2 again but do not extend it: calls at 0 s and 1.5 s both recover at 2
        // s.
        etcj.axisX.speed = 2;
        etcj.axisY.speed = 2;
        if (!isDecelerate)
        {
            StartCoroutine("recover");
        }
    }

    bool isDecelerate = false;
    /// <summary>
    /// isDecelerate is true for the 2 s wait, so OnDecelerate keeps only one recovery pending.
    /// </summary>
    IEnumerator recover()
    {
        isDecelerate = true;
        yield return new WaitForSeconds(2);
        // Recovery always sets speed 5, whatever the player state.
        OnRecover();

        isDecelerate = false;
    }

    /// <summary>
    /// 恢复速度.
    /// </summary>
    public void OnRecover()
    {
        etcj.axisX.speed = 5;
        etcj.axisY.speed = 5;
    }


    // 设置物体属性.
    void SetInfoTypePlayer(GameObject go)
    {
        // Every projectile path calls this, so each projectile object needs an InfoType component.
        go.GetComponent<InfoType>().SetInfoType(KPIFType.Player);
    }

    // 设置枪信息.
    void SetGunInfo(GameObject go)
    {
        // Reads the player's current shot stats into a temporary InfoType and passes it to the
        // projectile's own InfoType through SetGunInfo.
        InfoType infoType = new InfoType();
        infoType.ShootDistance = Player.Instance.ShootDis;
        infoType.ShootRange = Player.Instance.ShootRange;
        infoType.Crit = Player.Instance.Crit;
        infoType.IsThroughWall = Player.Instance.IsThroughWall;
        infoType.ShootSpeed = Player.Instance.ShootSpeed;
        infoType.DecelerateEff = Player.Instance.DecelerateEff;
        infoType.Delay = Player.Instance.Delay;
        go.GetComponent<InfoType>().SetGunInfo(infoType);
    }

    /// <summary>
    /// 缩放动画完毕后启用玩家控制和摇杆.
    /// </summary>
    public void OnTweenScaleFinish()
    {
        // Enabling the component runs OnEnable, which subscribes the joystick events and rebuilds
        // the equipped weapon.
        GetComponent<PlayerMove>().enabled = true;
        etcj.gameObject.SetActive(true);
    }

    /// <summary>
    /// 显示玩家静止状态下的护盾.
    /// </summary>
    public void OnShowjinggangzhao()
    {
        // The same shield spawn as OnJoyStickControlMoveEnd. Each call adds another 30 defense,
        // and jinggaozhao keeps only the latest shield.
        if (Player.Instance.IsShield)
        {
            Player.Instance.IsShield = true;

            jinggaozhao = BulletPool.Get(Player.Instance.jingzhihudunPrefab.name, Player.Instance.transform.position, Player.Instance.jingzhihudunPrefab.transform.rotation, "Prefabs/prop/");
            jinggaozhao.GetComponent<jingzhihuduan>().idx = Player.Instance.Idx;
            Player.Instance.Defense += 30;

        }
    }

    /// <summary>
    /// 隐藏玩家静止状态下的护盾.
    /// </summary>
    public void OnHideJinggangzhao()
    {
        // The 30 is removed only while the held shield is active, so a shield that is already off
        // does not lower defense a second time.
        if (jinggaozhao && jinggaozhao.activeInHierarchy)
        {
            Player.Instance.Defense -= 30;
            jinggaozhao.GetComponent<jingzhihuduan>().OnSetFalse();
        }
    }

    /// <summary>
    /// //加载玩家对应道具等级的子弹.
    /// </summary>
    /// <param name="num">子弹等级.</param>
    public void OnLoadBullet(int num)
    {
        // num is the level: 2 loads Arrow2 and arrow_2. Only Arrow, Bullet, Dart, Jiguangqiang and
        // Diandanqiang change with level; the other weapons use fixed paths. Resources.Load
        // returns null for a missing level, and the cases that build held parts then pass null to
        // Instantiate, which throws.
        switch (Player.Instance.Gun)
        {
            case KPIFGun.Bomb:
                bomb = Resources.Load("Prefabs/bullet/Bomb") as GameObject;
                break;
            case KPIFGun.Arrow:
                arrow = Resources.Load("Prefabs/bullet/Arrow" + num) as GameObject;
                // Arrow and Dart replace their held part with the level's version and leave it
                // active, so callers hide it afterwards where needed.
                Destroy(gongjian);
                gongjian = Instantiate(Resources.Load("Prefabs/bullet/arrow_" + num) as GameObject);
                gongjian.transform.parent = ArrowPos;
                gongjian.transform.localPosition = Vector3.zero;
                gongjian.transform.localRotation = Quaternion.identity;
                gongjian.transform.localScale = Vector3.one;
                gongjian.SetActive(true);
                break;
            case KPIFGun.Bullet:
                bullet = Resources.Load("Prefabs/bullet/Bullet" + num) as GameObject;
                break;
            case KPIFGun.Dart:
                dart = Resources.Load("Prefabs/bullet/Dart" + num) as GameObject;
                Destroy(anim_feibiao);
                anim_feibiao = Instantiate(Resources.Load("Prefabs/bullet/feibiao_" + num) as GameObject);
                anim_feibiao.transform.parent = DartPos;
                anim_feibiao.transform.localPosition = Vector3.zero;
                anim_feibiao.transform.localRotation = Quaternion.identity;
                anim_feibiao.transform.localScale = Vector3.one;
                anim_feibiao.gameObject.SetActive(true);
                break;
            case KPIFGun.RayGun:
                ray = Resources.Load("Prefabs/bullet/Ray") as GameObject;
                break;
            case KPIFGun.Jiguangqiang:
                jiguang = Resources.Load("Prefabs/bullet/jiguang"+ num) as GameObject;

                // The old beam and gun are destroyed before the level's pair is built, so only the
                // new ones stay in the fields.
                if (jiguang_bullet)
                {
                    Destroy(jiguang_bullet);

                }
                if (anim_diandanqiang)
                {
                    Destroy(anim_diandanqiang);

                }
                //武器实例化
                GameObject jiguangqiangPrefab = Resources.Load("Prefabs/bullet/LaserGun") as GameObject;
                anim_diandanqiang = Instantiate(jiguangqiangPrefab, jiguangqiangPrefab.transform.position, jiguangqiangPrefab.transform.rotation);
                anim_diandanqiang.transform.parent = WeaponPos_Gun;
                anim_diandanqiang.transform.localPosition = Vector3.zero;
                anim_diandanqiang.transform.localRotation = Quaternion.identity;
                jiguang_bullet = Instantiate(jiguang, jiguang.transform.position, jiguang.transform.rotation);
                jiguang_bullet.transform.parent = anim_diandanqiang.transform;
                // The same local beam offset is used in OnEnable and OnChangeGun.
                jiguang_bullet.transform.localPosition = new Vector3(0, -1.7f, 0.185f);
                jiguang_bullet.transform.localRotation = Quaternion.identity;
                break;
            case KPIFGun.Diandanqiang:
                diandan = Resources.Load("Prefabs/bullet/diandan" + num) as GameObject;
                break;
            case KPIFGun.Duqidan:
                duqidan = Resources.Load("Prefabs/bullet/duqidan_gas") as GameObject;
                break;
            case KPIFGun.Huoyaoping:
                fire_bottle = Resources.Load("Prefabs/bullet/fire_bottle") as GameObject;
                break;
            case KPIFGun.Huoqiu:
                huoqiu = Resources.Load("Prefabs/bullet/fire_ball") as GameObject;
                break;
        }
    }
}
