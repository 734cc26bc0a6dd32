/*
 * Runs a computer-controlled fighter on top of PlayerInfo. Start registers it in
 * AIManager.Instance.AIList, picks its id, name, scene-specific difficulty and health bar. Update
 * then runs, each frame, one of three branches: the training map, the one-versus-one/scrimmage
 * rules, or the ordinary fight that pairs UpdateAiMove (NavMeshAgent wandering toward map items)
 * with UpdateAiShoot (aiming at the player, other AIs and monsters). Every shot goes through
 * AIPlayerShoot, which the IsDrop flag and BombCooling gate. Thrown weapons are spawned later,
 * from the animation events OnDropBomb1 and OnDartArrowShoot, using the models and prefabs that
 * OnAIChangeGun and OnLoadBullet load. AddExp levels the AI up and feeds OnAILevUp, which rolls
 * weapon changes and OnUpgrade stat boosts.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class AIPlayer : PlayerInfo
{


    /// <summary>
    /// When true, Update returns at its first check, so no movement, shooting or training logic
    /// runs; coroutines and trigger callbacks keep working.
    /// </summary>
    public bool IsGlobalStop = false;

    //加特林Gun 炸弹Bomb 弓箭Arrow 飞镖Dart bullet 雷枪 jiguangqiang
    public GameObject bomb, arrow, bullet, dart, rayGun;
    /// <summary>
    /// Projectile prefabs for the throwable and energy weapons. OnAIChangeGun or OnLoadBullet loads
    /// them for the current Gun only, so each stays null until that weapon has been equipped once.
    /// </summary>
    private GameObject fire_bottle, duqidan, huoqiu, diandan, jiguang;
    /// <summary>
    /// Set true by AIPlayerShoot once a shot starts and cleared at the end of BombCooling. While it
    /// is true, further AIPlayerShoot calls only turn the AI and set isShoot, without firing again.
    /// </summary>
    bool IsDrop = false;

    /// <summary>
    /// Character animator; its controller is swapped per weapon in OnAIChangeGun, and its Speed,
    /// Direction and Drop parameters are driven by the move and shoot code.
    /// </summary>
    public Animator anim;
    /// <summary>
    /// Only Fight lets Update run the move and shoot logic. Start sets Idle in one-versus-one and
    /// Fight elsewhere, and OnChangeState changes it from outside.
    /// </summary>
    private PlayerState AIState = PlayerState.Idle;

    #region 20180921

    //加特林
    [Header("加特林")]
    public RuntimeAnimatorController anim_1;
    /// <summary>
    /// Spawn position and rotation for every pooled round in BulletCooling and DiandanCooling.
    /// </summary>
    public Transform BulletTrans;
    /// <summary>
    /// Its "shoot" bool is set true when any shot starts and false again at the end of a bullet or
    /// diandan burst.
    /// </summary>
    public Animator anim_gun;
    /// <summary>
    /// Muzzle effect: shown during a Bullet or Diandanqiang burst, hidden when the burst ends and
    /// whenever the weapon changes.
    /// </summary>
    public GameObject gatling_effects;

    //炸弹
    [Header("炸弹")]
    public RuntimeAnimatorController anim_2;
    /// <summary>
    /// Parent under which OnAIChangeGun places the held bomb model.
    /// </summary>
    public Transform bomb_weaponTrans;
    /// <summary>
    /// Held bomb model. OnDropBomb1 hides it when the real bomb is spawned, and BombCooling shows
    /// it again one second after the throw.
    /// </summary>
    private GameObject anim_bomb;
    /// <summary>
    /// World spawn point for the bomb instantiated in OnDropBomb1.
    /// </summary>
    public Transform bombPos;

    //弓箭
    [Header("弓箭")]
    public RuntimeAnimatorController anim_3;
    /// <summary>
    /// Parent for the bow model created in OnAIChangeGun.
    /// </summary>
    public Transform arrow_weaponTrans;
    /// <summary>
    /// Bow model; the nocked arrow model gongjian is parented to it, so it must exist before
    /// OnLoadBullet rebuilds that arrow.
    /// </summary>
    private GameObject anim_gongjian;
    /// <summary>
    /// Nocked arrow model. OnDartArrowShoot hides it at release, BombCooling shows it again after
    /// 0.5 s, and OnLoadBullet rebuilds it to match ShootRange.
    /// </summary>
    private GameObject gongjian;
    /// <summary>
    /// Spawn point for the flying arrow.
    /// </summary>
    public Transform gongjianPos;

    //飞镖
    [Header("飞镖")]
    public RuntimeAnimatorController anim_4;
    /// <summary>
    /// Parent for the held dart model.
    /// </summary>
    public Transform dart_weaponTrans;
    /// <summary>
    /// Held dart model, hidden at release and re-shown by BombCooling; OnLoadBullet replaces it
    /// with the "feibiao_" prefab for the current ShootRange.
    /// </summary>
    private GameObject anim_feibiao;
    public Transform DartPos;
    /// <summary>
    /// Spawn point shared by the dart and the three bottle-style throwables in OnDartArrowShoot.
    /// </summary>
    public Transform feibiaoPos;

    //雷枪
    [Header("闪电枪")]
    public RuntimeAnimatorController anim_5;
    /// <summary>
    /// Parent for the ray gun model.
    /// </summary>
    public Transform RayGun_weaponTrans;
    /// <summary>
    /// Parent for the beam object shandian.
    /// </summary>
    public Transform Ray_Trans;
    /// <summary>
    /// Ray gun model, hidden on every weapon change before a new one is built.
    /// </summary>
    private GameObject anim_raygun;
    public Transform raygunPos;
    /// <summary>
    /// Beam instance for RayGun. It is created then immediately deactivated in OnAIChangeGun,
    /// switched on by AIPlayerShoot, and off again by BombCooling 0.5 s later.
    /// </summary>
    private GameObject shandian;


    //burning bottle 燃烧瓶 dugas 毒气 fire_ball 火球
    [Header("燃烧瓶/毒气弹/火球")]
    private GameObject anim_FireBottle;
    /// <summary>
    /// Parent for the Huoyaoping held model.
    /// </summary>
    public Transform WeaponPos;
    /// <summary>
    /// Parent for the Duqidan and Huoqiu held models, which use scales 0.6 and 0.4.
    /// </summary>
    public Transform DuqidanPos;
    
    //diandan 电弹枪 jiguang 激光枪
    [Header("电弹枪/激光枪")]
    private GameObject anim_diandanqiang;
    /// <summary>
    /// Parent for the Jiguangqiang held model.
    /// </summary>
    public Transform WeaponPos_Gun;
    /// <summary>
    /// Parent for the Diandanqiang held model.
    /// </summary>
    public Transform diandanqiangPos;
    /// <summary>
    /// Beam for Jiguangqiang, rebuilt by OnLoadBullet under the held gun model. AIPlayerShoot turns
    /// it on and BombCooling turns it off.
    /// </summary>
    public GameObject jiguang_bullet;
    

    #endregion

    /// <summary>
    /// Navigation agent; its speed is 5 normally, 10 while boosted, and 2.5 in water or when slowed
    /// by OnDecelerate.
    /// </summary>
    NavMeshAgent nma;

    //AI音效
    public AudioClip ac_run;
    public List<AudioClip> ac_vectory;
    /// <summary>
    /// 音源
    /// </summary>
    public AudioSource audios;

    /// <summary>
    /// True while the AI is in a shot or strafe; UpdateAiMove does nothing while it is set.
    /// UpdateShootingMove clears it after one second, and the shoot code clears it when it drops
    /// the target.
    /// </summary>
    private bool isShoot = false;
    /// <summary>
    /// Keeps BombCooling from running twice at once; a second call while one is pending exits at
    /// once.
    /// </summary>
    bool IsStartShootCooling = false;
    //是否停止搜寻移动
    bool IsNmaStop = false;
    //AI是否攻击玩家
    bool IsShootPlayer = false;
    //攻击玩家的计时
    float AttackTimer = 0;
    //是否受到伤害
    bool IsTakeDamage = false;
    //衍射距离
    float ExtraShootDis = 5;
    bool IsElude = false;
    GameObject HudTextGameObject;
    HUDText HpHudText;
    //加速
    GameObject Ufo;
    /// <summary>
    /// Pooled shield effect from OnShowJingzhihudun. While it is active it stands for +30 Defense,
    /// which OnHideJingzhihudun takes back.
    /// </summary>
    GameObject JingzhihudunGo;
    /// <summary>
    /// Orbiting-shield instance from the ShieldAround upgrade; it is destroyed when the Shield
    /// upgrade replaces it.
    /// </summary>
    GameObject XuanzhuandunpaiGo;
    //小跟班
    GameObject XiaogenbanGo;
    //吸血达阿
    GameObject XixuedafaGo;
    //瓷铁
    GameObject CitieGo;
    //旋转飞镖
    GameObject XuanzhuanfeibiaoGo;
    /// <summary>
    /// Set once in OnAIPlayerDie so that repeated lethal hits run the death sequence a single time.
    /// </summary>
    public bool IsDie = false;
    List<float> disList;

    /// <summary>
    /// While true, TakeDamage ignores hits. It is set for 0.3 s after each hit by HurtCooling and
    /// for 2 s after spawn or revive by incinvible.
    /// </summary>
    public bool IsHurt;
    /// <summary>
    /// Speed-boost availability. OnAccelerate clears it, and Iscanaccelerate restores it after a
    /// random whole 30 to 79 seconds.
    /// </summary>
    bool IsCanAccelerate = true;

    //AI是否攻击本方玩家
    bool isOneVOneAiShoot = false;
    /// <summary>
    /// Seconds since the last one-second proximity check in the duel part of Update.
    /// </summary>
    float onevoneCheckTimer = 0f;
    /// <summary>
    /// When true, Update skips UpdateAiMove and UpdateAiShoot and chases and shoots the player
    /// directly until the agent arrives and stops.
    /// </summary>
    bool isOneVoneStopUpdateShoot = false;
    /// <summary>
    /// Duel difficulty tier set in Start from the user's win records. Low and Mid change aim
    /// scatter in ShootPlayer, and Supert also grants Xixuedafa on each duel level-up.
    /// </summary>
    OneVOneAIType onevoneaiType = OneVOneAIType.None;
    bool isLoadWeapon = false;
    /// <summary>
    /// Time the player has spent in range during a duel; each time it passes 2 s the aim offset
    /// shootrandomPos is rerolled and the timer is reset.
    /// </summary>
    float onevoneshoottimer = 0f;

    int score_temp =0;

    /// <summary>
    /// Experience gathered toward the next level; AddExp zeroes it after any level-up.
    /// </summary>
    int curLevelExp = 0;
    /// <summary>
    /// Levels gained within a single AddExp call; it is reset to 0 once they are applied.
    /// </summary>
    int addLevelVal = 0;

    //距离攻击目标中心过近，射击偏离一定距离进行射击
    Vector3 shootrandomPos = Vector3.zero;

    //随机射击中移动
    bool IsShootingMove = false;

    //不是大图AI射击目标是AI时概率突然转变为增强AI，为了均匀对战
    float midAttackTime = 10;
    /// <summary>
    /// Sets up the AI when the object first runs: list registration, agent, identity, duel
    /// difficulty, shield flag and HP bar. Only the map with index 4 calls InitAIPlayer from here.
    /// </summary>
    private void Start()
    {

        
        if (MapMgr.Instance.index == 4)
        {
            InitAIPlayer(1);
        }

        //故去也增加预制体
        AIManager.Instance.AIList.Add(gameObject);
        nma = GetComponent<NavMeshAgent>();
        nma.speed = 5f;
        // A nonzero OneAIId is written by OnAIPlayerDie in one-versus-one, so a respawned duel AI
        // keeps the previous id and name. Otherwise the id comes from the AIManager counter and
        // the name is random.
        if (MapMgr.Instance.OneAIId != 0)
        {
            Idx = MapMgr.Instance.OneAIId;
            Name = MapMgr.Instance.OneAIName;
        }
        else
        {
            Idx = AIManager.id++;
            Name = RandomName(); 
        }
        

        gatling_effects.gameObject.SetActive(false);
        anim.gameObject.SetActive(true);

        // Anchor for floating HP text, kept 1.3 units above the AI as a child.
        HpTextPos = Instantiate(Resources.Load("Prefabs/UI/HpPos") as GameObject);
        HpTextPos.transform.parent = gameObject.transform;
        HpTextPos.transform.localPosition = new Vector3(0, 1.3f, 0);
        IsDie = false;
        // Boost effect kept as a child at the AI's origin; OnAccelerate shows it and
        // OnAccelerateFinish hides it.
        Ufo = Instantiate(Resources.Load("Prefabs/prop/UFO") as GameObject);
        Ufo.transform.parent = transform;
        Ufo.transform.localPosition = Vector3.zero;

        onevoneaiType = OneVOneAIType.None;

        // In a duel the agent starts disabled and the state is Idle, so nothing moves or shoots
        // until OnChangeState sets Fight; a Transmitter prop is spawned at the AI.
        if (UIManager.Instance.sceneType == SceneIDType.OneVOne)
        {
            onevoneaiType = OneVOneAIType.Advanced;
            nma.enabled = false;
            AIState = PlayerState.Idle;
            BulletPool.Get("Transmitter", transform.position, Quaternion.identity, "Prefabs/prop/");
            // Gold and None modes start at Advanced. Example: 9 wins and 3 losses makes 12 games
            // (>10) and a rate of 0.75 (>0.7), so the AI becomes Supert and gains IsThroughWall.
            // With exactly 10 games no promotion happens.
            if (MapMgr.Instance.onevonetype == OneVOneType.PrimaryGold || MapMgr.Instance.onevonetype == OneVOneType.AdvanceGold || MapMgr.Instance.onevonetype == OneVOneType.None)
            {
                onevoneaiType = OneVOneAIType.Advanced;

                
                if ((UserInfo.AdvancedWinNum + UserInfo.AdvancedLoseNum) > 10)
                {
                    if (((float)UserInfo.AdvancedWinNum / (UserInfo.AdvancedWinNum + UserInfo.AdvancedLoseNum)) > 0.7f)
                    {
                        onevoneaiType = OneVOneAIType.Supert;

                        OnUpgrade(UpgradeGunInfoType.IsThroughWall);
                    }
                }

            }
            else
            {
                // Jewel modes take the tier from the jewel record; with no jewel games the rate is
                // 0 and the tier is Advanced. Example: 8 wins of 10 is exactly 0.8, not below it,
                // so the tier is Supert. The advanced-record check below can still promote to
                // Supert.
                float jewel_winpercent = 0;
                
                if (UserInfo.JewelWinNum > 0 || UserInfo.JewelLoseNum > 0)
                {
                    jewel_winpercent = ((float)UserInfo.JewelWinNum / (UserInfo.JewelLoseNum + UserInfo.JewelWinNum));
                }
                else
                {
                    jewel_winpercent = 0;
                }

                if (jewel_winpercent < 0.8f)
                {
                    onevoneaiType = OneVOneAIType.Advanced;
                }
                else
                {
                    onevoneaiType = OneVOneAIType.Supert;
                }

                if ((UserInfo.AdvancedWinNum + UserInfo.AdvancedLoseNum) > 10)
                {
                    if (((float)UserInfo.AdvancedWinNum / (UserInfo.AdvancedWinNum + UserInfo.AdvancedLoseNum)) > 0.7f)
                    {
                        onevoneaiType = OneVOneAIType.Supert;

                        OnUpgrade(UpgradeGunInfoType.IsThroughWall);
                    }
                }

            }
            
        }
        else
        {
            // Outside duels the agent moves at once, the state is Fight, and the PlayerTransmitter
            // component is switched off.
            nma.enabled = true;
            AIState = PlayerState.Fight;
            GetComponent<PlayerTransmitter>().enabled = false;
        }



        // Only the flag is set here; no shield effect or +30 Defense is added. Because OnUpgrade's
        // Shield case needs the flag false, that upgrade does nothing until ShieldAround clears
        // it.
        IsShield = true;

        // HP bar UI from the shared manager, tied to HpPoint; its Slider and name/level label are
        // cached for later updates.
        HpBarUGUI = HpBarAndTextManager.Instance.GetHpBarUGUINew(HpPoint.gameObject);
        HpBarSlider = HpBarUGUI.GetComponent<Slider>();
        HpBarLabel = HpBarUGUI.GetComponent<HpBarNameAndLV>();

        // Polls UpdateHpSlider every 0.5 s, starting after 1 s.
        InvokeRepeating("UpdateHpSlider", 1, 0.5f);

        UIManager.Instance.bloodStripsPage.GetComponent<UIBloodStripsPage>().ReFreshNameAndScore(Idx,Name,Score);

        HpBarLabel.LabelGo.gameObject.SetActive(true);
        HpBarLabel.SetName(Name);

        HpBarLabel.RandomProvice();
        HpBarLabel.SetLv(LV);
        // Fills the level bar with current experience against the requirement for LV.
        HpBarLabel.OnUpdateBglv(curLevelExp,GetExpMaxByLV(LV));
    }

    //随机取姓名 
    string RandomName()
    {
        return UserInfo.RandomAvatarName();
    }

    /// <summary>
    /// Each frame picks a branch: a global stop, the training map, the duel/scrimmage retreat and
    /// chase rules, then the normal Fight logic.
    /// </summary>
    void Update()
    {
        if(IsGlobalStop)
        {
            return;
        }
        // Map index 4 runs only TrainShootPlayer and skips everything below.
        if (MapMgr.Instance.index == 4)
        {
            TrainShootPlayer();
            return;
        }
        if (UIManager.Instance.sceneType == SceneIDType.OneVOne || UIManager.Instance.sceneType == SceneIDType.Scrimmage)
        {
            // Retreat rule: below 30 HP while the player is above 40, the boost is re-armed and
            // fired when Random.Range(100,200) exceeds 140 (59 of 100 values). The AI only wanders
            // this frame and does not shoot.
            if(HP_Cur<30 && Player.Instance.HP_Cur > 40)
            {
                IsCanAccelerate = true;
                if(Random.Range(100,200) > 140)
                {
                    OnAccelerate();
                }
                UpdateAiMove();
                return;
            }
            // isOneVOneAiShoot is set by ShootPlayer. Once per second the player's distance is
            // checked, and within 10 local units the chase mode below takes over; a true
            // Player.Instance.IsHurt cancels the whole pursuit.
            if (isOneVOneAiShoot)
            {
                onevoneCheckTimer += Time.deltaTime;
                if (Player.Instance != null && Player.Instance.IsHurt == true)
                {
                    isOneVOneAiShoot = false;
                    isOneVoneStopUpdateShoot = false;
                    onevoneCheckTimer = 0;
                }
                if (onevoneCheckTimer >= 1)      
                {
                    

                    onevoneCheckTimer = 0;

                    // Distances here and in the shoot helpers are measured in this AI's local
                    // space, so once Biandabocai grows localScale the same world distance reads
                    // smaller.
                    Vector3 dir = transform.InverseTransformPoint(Player.Instance.transform.position);
                    float dis = Vector3.Distance(Vector3.zero, dir);
                    if (dis < 10f)
                    {
                        isOneVoneStopUpdateShoot = true;
                    }
                }
            }
        }

        if (AIState == PlayerState.Fight)
        {
            if (isOneVoneStopUpdateShoot == false)
            {
                //AI的智能度
                if (UIManager.Instance.sceneType == SceneIDType.OneVOne)
                {
                    // Overwrites Intelligence every frame in these scenes, so the random pick from
                    // InitAIPlayer only holds in other scenes.
                    Intelligence = KPIFIntelligence.Advanced;
                }
                else if (UIManager.Instance.sceneType == SceneIDType.Scrimmage)
                {
                    Intelligence = KPIFIntelligence.Mid;
                }
                UpdateAiMove();
                UpdateAiShoot();
            }
            else
            {
                //当打单机玩家AI拿到远距离武器时，不靠近玩家
                if (Gun == KPIFGun.Bomb || Gun == KPIFGun.Duqidan || Gun == KPIFGun.Huoqiu || Gun == KPIFGun.Huoyaoping )
                {
                    //其他AI他们一定攻击玩家，和玩家打斗
                    nma.SetDestination(Player.Instance.transform.position + new Vector3(Random.Range(-6, 6), 0, Random.Range(-6, 6)));

                }
                else
                {
                    //其他AI他们一定攻击玩家，和玩家打斗
                    nma.SetDestination(Player.Instance.transform.position + new Vector3(Random.Range(-1, 1), 0, Random.Range(-1, 1)));
                }
                // Chase mode fires at the player's exact position each frame; AIPlayerShoot's
                // IsDrop gate still limits the real rate.
                AIPlayerShoot(Player.Instance.transform.position);


                //当距离小于指定距离一段时间后停止攻击玩家的状态，继续随机移动
                if (nma.remainingDistance <= nma.stoppingDistance + 3f)  //done with path
                {
                    // Once within stoppingDistance + 3 with no path or zero velocity, chase mode
                    // ends and normal move/shoot resumes next frame.
                    if (!nma.hasPath || nma.velocity.sqrMagnitude == 0f)
                    {
                        isOneVoneStopUpdateShoot = false;
                    }
                }
            }
            


        }

    }

    /// <summary>
    /// 通过角色的等级给出角色的属性
    /// </summary>
    /// <param name="lv"></param>
    public void InitAIPlayer(int lv)
    {
        // Sets level stats and picks intelligence and weapon. Example for lv 3: HP_Max and HP_Cur
        // 140 (100 + 2×20) and Damage 14 (10 + 2×2). Intelligence index is 0 to 3, forced to 3
        // when Random.Range(0,100) gives 20 or more, and always 3 on map index 4.
        LV = lv;
        HP_Max = 100 + (lv - 1) * 20;
        //智能度随机
        int index = Random.Range(0, 4);
        if(Random.Range(0, 100)>=20)
        {
            index = 3;
        }
        if(MapMgr.Instance.index == 4)
        {
            index = 3;
        }
        Intelligence = (KPIFIntelligence)(index);
        HP_Cur = 100 + (lv - 1) * 20;
        Damage = 10 + (lv - 1) * 2;
        Defense = 0;
        Crit = false;

        // Integer Random.Range excludes its upper bound, so the weapon is one of enum values 1 to
        // 10.
        Gun = (KPIFGun)(Random.Range(1, 11));

        // Duels reuse the stored weapon of a respawning AI (nonzero OneAIId), otherwise roll with
        // OneVOneRandomGun; the current Score is copied to MapMgr.
        if (UIManager.Instance.sceneType == SceneIDType.OneVOne)
        {
            if (MapMgr.Instance.OneAIId != 0)
            {
                Gun = MapMgr.Instance.oneAIGun;
            }
            else
            {
                Gun = (KPIFGun)OneVOneRandomGun();
            }
            MapMgr.Instance.OneAiScore = Score;
        }

        // Scrimmage does the same with the zaixian fields stored by OnAIPlayerDie.
        if (UIManager.Instance.sceneType == SceneIDType.Scrimmage)
        {
            if (MapMgr.Instance.zaixianAIId != 0)
            {
                Gun = MapMgr.Instance.zaixianAIGun;
            }
            else
            {
                Gun = (KPIFGun)OneVOneRandomGun();
            }
        }

        if(MapMgr.Instance.index == 4)
        {
            Gun = KPIFGun.Bullet;
        }
        // Builds the weapon models and loads projectiles for the chosen Gun; the shooting code
        // needs these.
        OnAIChangeGun(Gun);

        // IsHurt must be true before incinvible starts, or that coroutine skips its 2-second
        // protection.
        IsHurt = true;
        StartCoroutine("incinvible");


    }

    /// <summary>
    /// 重生
    /// </summary>

    public void ReviveAIPlayer()
    {
    //智能度随机
        Intelligence = Intelligence;

        // Revive keeps intelligence and HP_Max, refills health, and keeps the weapon except in
        // duels and on the training map.
        HP_Cur = HP_Max;
        Gun = Gun;
        if (UIManager.Instance.sceneType == SceneIDType.OneVOne)
        {
            if (MapMgr.Instance.OneAIId != 0)
            {
                Gun = MapMgr.Instance.oneAIGun;
            }
            else
            {
                Gun = (KPIFGun)OneVOneRandomGun();
            }
            MapMgr.Instance.OneAiScore = Score;
        }
        if (MapMgr.Instance.index == 4)
        {
            Gun = KPIFGun.Bullet;
        }
        // Rebuilds the weapon models even when Gun is unchanged, so a respawn starts with a
        // freshly equipped weapon.
        OnAIChangeGun(Gun);

        IsHurt = true;
        StartCoroutine("incinvible");
    }

    /// <summary>
    /// Weighted weapon roll for duels and scrimmage, with rand from 0 to 99: value 3 for 0-39
    /// (40%), 7 and 8 at 10% each, 9 and 5 at 5% each, 2 at 9%, 6 at 6%, 4 at 5%, 1 at 4% and 10 at
    /// 6%. Example: rand 72 falls below 79 but not 70, giving 2.
    /// </summary>
    int OneVOneRandomGun()
    {
        int ret = 0;

        int rand = Random.Range(0, 100);
        
        if (rand < 40)
        {
            ret = 3;
        }
        else if (rand < 50)
        {
            ret = 7;
        }
        else if (rand < 60)
        {
            ret = 8;
        }
        else if (rand < 65)
        {
            ret = 9;
        }
        else if (rand < 70)
        {
            ret = 5;
        }
        else if (rand < 79)
        {
            ret = 2;
        }
        else if (rand < 85)
        {
            ret = 6;
        }
        else if (rand < 90)
        {
            ret = 4;
        }
        else if (rand < 94)
        {
            ret = 1;
        }
        else if (rand < 100)
        {
            ret = 10;
        }

        return ret;
    }

    //防止AI一直攻击玩家后进入非射击状态
    //当玩家大时AI会不停射击，自我感觉玩家很强大
    //防止AI误以为玩家弱而AI进入非射击状态
 
    /// <summary>
    /// 随机的朝向速度等
    /// </summary>
    void UpdateAiMove()
    {
        // Movement runs only while not shooting; a shot or strafe hands the agent to the shoot
        // code.
        if (!isShoot)
        {
            // When stopped, the AI heads for the nearest non-null item in CreateMapBall.BulletList
            // within 100 local units. If none is found, IsNmaStop stays true and the search
            // repeats next frame.
            if (IsNmaStop)
            {
                GameObject targetGo = null;
                float maxAtt = 100;
                for (int i = 0; i < CreateMapBall.Instance.BulletList.Count; i++)
                {
                    if (CreateMapBall.Instance.BulletList[i] != null)
                    {
                        Vector3 dir = transform.InverseTransformPoint(CreateMapBall.Instance.BulletList[i].transform.position);
                        float dis = Vector3.Distance(Vector3.zero, dir);


                        if (dis < maxAtt)
                        {
                            maxAtt = dis;
                            targetGo = CreateMapBall.Instance.BulletList[i];
                        }
                    }
                }

                IsNmaStop = false;
                if (targetGo)
                {
                    nma.SetDestination(targetGo.transform.position);
                }
                else
                {
                    IsNmaStop = true;
                }
            }
            else
            {
                //当距离小于指定距离一段时间后停止攻击玩家的状态，继续随机移动
                if (nma.remainingDistance <= nma.stoppingDistance)  //done with path
                {
                    // Reaching the destination with no path or zero velocity marks the agent
                    // stopped, which triggers a new item search next frame.
                    if (!nma.hasPath || nma.velocity.sqrMagnitude == 0f)
                    {
                        IsNmaStop = true;
                    }
                }
            }


            // Values 51 to 99 pass, a 49% chance per frame, but OnAccelerate only acts when
            // IsCanAccelerate is true.
            if (Random.Range(0, 100) > 50)
            {
                OnAccelerate();
            }

            // The run sound starts only when the source is idle, so calling this every frame does
            // not restart it.
            OnAiPlaySound(ac_run);

            // Forward run pose; AIPlayerShoot later sets Direction -0.4 while aiming.
            anim.SetFloat("Speed", 1);
            anim.SetFloat("Direction", -1);
        }
    }

    /// <summary>
    /// 当玩家进入到AI父物体3米的范围，射击玩家
    /// </summary>
    void UpdateAiShoot()
    {
        //中等智能度而且优点时间射击玩家，打满midAttackTime时或者玩家血量为0搜寻场景内物品
        //高难度一旦进入射击状态则不停射击玩家
        if (Intelligence == KPIFIntelligence.Advanced || Intelligence == KPIFIntelligence.Mid)
        {
            // IsShootPlayer is set by ShootPlayer; while it holds, Mid and Advanced AIs keep
            // steering toward the player. If the player is dead they drop the target and return
            // before the other shoot checks.
            if (IsShootPlayer)
            {
                //发现玩家死亡
                if (Player.Instance.IsDie)
                {
                    isShoot = false;
                    IsShootPlayer = false;
                    return;
                }

                //检测中智能AI射击玩家的时间是否超出一定时间，如果超出追随道具
                if (Intelligence == KPIFIntelligence.Mid)
                {
                    // Mid AIs give up the player after midAttackTime seconds (10) of continuous
                    // pursuit; ShootPlayer resets AttackTimer whenever it re-engages.
                    AttackTimer += Time.deltaTime;
                    if (AttackTimer >= midAttackTime)
                    {
                        isShoot = false;
                        IsShootPlayer = false;
                    }
                    else
                    {
                        isShoot = true;

                        OnAccelerate();

                        //射击的同时停滞不前，防止危险区域躲闪不及
                        if (Gun == KPIFGun.Bomb || Gun == KPIFGun.Duqidan || Gun == KPIFGun.Huoqiu || Gun == KPIFGun.Huoyaoping)
                        {
                            //射击过程中停会瞄准停下
                            ExtraShootDis = 10f;
                            //射击玩家同时
                            if (Player.Instance)
                            {
                                // Throwables keep ExtraShootDis at 10, so the target point is
                                // offset by a float from 0 to 10 on x and z. The larger value also
                                // widens ShootPlayer's range to 15.
                                nma.SetDestination(Player.Instance.transform.position + new Vector3(Random.Range(0, ExtraShootDis), 0, Random.Range(0, ExtraShootDis)));
                            }
                        }
                        else
                        {
                            ExtraShootDis = 0;
                            //射击玩家同时
                            if (Player.Instance)
                            {
                                // Other weapons use offsets from 0 to 5, and ShootPlayer's range
                                // stays at 5.
                                nma.SetDestination(Player.Instance.transform.position + new Vector3(Random.Range(0, 5 + ExtraShootDis), 0, Random.Range(0, 5 + ExtraShootDis)));
                            }
                        }



                    }
                }

                // Advanced AIs set ExtraShootDis to 5 for direct weapons, which gives offsets of 0
                // to 10 and a shooting range of 10; throwables keep 10 and 15.
                if (Intelligence == KPIFIntelligence.Advanced)
                {
                    isShoot = true;

                    //射击的同时停滞不前
                    ExtraShootDis = 5;

                    //射击的同时停滞不前，防止危险区域躲闪不及
                    if (Gun == KPIFGun.Bomb || Gun == KPIFGun.Duqidan || Gun == KPIFGun.Huoqiu || Gun == KPIFGun.Huoyaoping)
                    {
                        //射击过程中停会瞄准停下
                        ExtraShootDis = 10f;
                        //射击玩家同时
                        if (Player.Instance)
                        {
                            nma.SetDestination(Player.Instance.transform.position + new Vector3(Random.Range(0, ExtraShootDis), 0, Random.Range(0, ExtraShootDis)));
                        }
                    }
                    else
                    {
                        ExtraShootDis = 5;
                        //射击玩家同时
                        if (Player.Instance)
                        {
                            nma.SetDestination(Player.Instance.transform.position + new Vector3(Random.Range(0, 5 + ExtraShootDis), 0, Random.Range(0, 5 + ExtraShootDis)));
                        }
                    }




                    // When the path is still 15 or more units long, an 80% per-frame roll breaks
                    // off the pursuit and restarts item searching.
                    if (Random.Range(0, 100) < 80 && nma.remainingDistance >= 15)
                    {
                        IsShootPlayer = false;
                        IsNmaStop = true;
                        isShoot = false;
                    }
                }
            }
        }

        // Low intelligence only flees toward items; the other levels look for the player in range.
        if (Intelligence == KPIFIntelligence.Low)
        {
            EludePlayer();
        }

        if (Intelligence != KPIFIntelligence.Low)
        {
            ShootPlayer();
        }
        // AIs do not target each other on the training map.
        if (MapMgr.Instance.index != 4)
        {
            //防止AI互搏，当AI射击AI，该AI可以射击其他AI，不射击自己了
            ShootAIPlayer();
        }

        // Monsters are checked on every call, whatever the intelligence.
        ShootMonster();


    }



    /// <summary>
    /// 当玩家进入AI射击范围后射击
    /// </summary>
    void ShootPlayer()
    {
        // In FiveVFive scenes the AI never targets the player here.
        if (UIManager.Instance.sceneType == SceneIDType.FiveVFive)
        {
            return;
        }
        if (Player.Instance)
        {
            if (Player.Instance.IsDie == true)
            {
                return;
            }
            //玩家的等级达到5级，概率的增加AI智力
            if (UIManager.Instance.sceneType != SceneIDType.OneVOne && Player.Instance.LV >= 5)
            {
                // Against a level 5+ player outside duels, intelligence is rerolled on each call:
                // Advanced for rolls of 20 or more, Mid otherwise. midAttackTime is set back to
                // 10.
                int temp = Random.Range(0, 100);
                if (temp >= 20)
                {
                    Intelligence = KPIFIntelligence.Advanced;
                }
                else if (temp >= 0)
                {
                    Intelligence = KPIFIntelligence.Mid;
                }
                else
                {
                    Intelligence = KPIFIntelligence.Low;
                }
                midAttackTime = 10;
            }

            Vector3 dir = transform.InverseTransformPoint(Player.Instance.transform.position);
            float dis = Vector3.Distance(Vector3.zero, dir);
            // The range grows with ExtraShootDis. Example: with ExtraShootDis 5 the player is
            // engaged within 10 local units.
            if (dis < 5f + ExtraShootDis)
            {

                Vector3 target_pos = Player.Instance.transform.position + new Vector3(Random.Range(0, 1), 0, Random.Range(0, 1));
                // In duels the aim offset is rerolled every 2 seconds. Low picks a fresh integer
                // offset from -4 to 3 per axis. Mid adds -3 to 2 to the previous offset, so its
                // error drifts. Other tiers keep the last value.
                if (UIManager.Instance.sceneType == SceneIDType.OneVOne)
                {
                    onevoneshoottimer += Time.deltaTime;
                    if (onevoneshoottimer > 2)
                    {
                        if (onevoneaiType == OneVOneAIType.Low)
                        {
                            shootrandomPos = new Vector3(Random.Range(-4, 4), 0, Random.Range(-4, 4));
                        }
                        else if (onevoneaiType == OneVOneAIType.Mid)
                        {
                            shootrandomPos = shootrandomPos + new Vector3(Random.Range(-3, 3), 0, Random.Range(-3, 3));
                        }
                        onevoneshoottimer = 0;
                    }
                    
                }
                AIPlayerShoot(target_pos + shootrandomPos);

                // This arms the one-second proximity check in Update, in duels or in scrimmage
                // against a player above level 3.
                if (UIManager.Instance.sceneType == SceneIDType.OneVOne || (UIManager.Instance.sceneType == SceneIDType.Scrimmage && Player.Instance.LV > 3))
                {
                    isOneVOneAiShoot = true;
                }

                //一方面如果玩家的等级低于3级并且玩家没有攻击AI时，AI显示出低智能度，菜逼AI
                if (Player.Instance.LV <= 3 && IsPlayerHurt == false)
                {
                    // A player at level 3 or below who has not hit the AI nearby (IsPlayerHurt)
                    // only gets shots while in range. Intelligence is rerolled, 20% Mid and
                    // otherwise Advanced, and the method returns before IsShootPlayer can lock on.
                    if (Random.Range(0, 100) < 20)
                    {
                        Intelligence = KPIFIntelligence.Mid;
                    }
                    else
                    {
                        Intelligence = KPIFIntelligence.Advanced;
                    }

                    if (MapMgr.Instance.index == 4)
                    {
                        Intelligence = KPIFIntelligence.Advanced;
                    }

                    return;
                }

                //如果玩家攻击过AI则AI进入射击状态

                if (Intelligence == KPIFIntelligence.Advanced || Intelligence == KPIFIntelligence.Mid)
                {
                    // Locks on and restarts the Mid pursuit timer.
                    IsShootPlayer = true;
                    AttackTimer = 0;
                }
            }
        }
    }


    //AI射击其他AI
    void ShootAIPlayer()
    {
        // Fires at every other AI within 5 local units. Because AIPlayerShoot is gated by IsDrop,
        // only the first target per cooldown gets a real shot. Entries are matched by Idx and are
        // expected to carry an AIPlayer component.
        for (int i = 0; i < AIManager.Instance.AIList.Count; i++)
        {
            if (AIManager.Instance.AIList[i] != null)
            {
                if (AIManager.Instance.AIList[i].GetComponent<AIPlayer>().Idx == Idx)
                {
                    continue;
                }
                Vector3 dir = transform.InverseTransformPoint(AIManager.Instance.AIList[i].transform.position);
                float dis = Vector3.Distance(Vector3.zero, dir);
                if (dis < 5f)
                {
                    AIPlayerShoot(AIManager.Instance.AIList[i].transform.position);
                }
            }
        }
    }

    //遍历场景内存在的怪物
    void ShootMonster()
    {
        for (int i = 0; i < HpBarAndTextManager.Instance.MonsterList.Count; i++)
        {
            if (HpBarAndTextManager.Instance.MonsterList[i] != null)
            {

                Vector3 dir = transform.InverseTransformPoint(HpBarAndTextManager.Instance.MonsterList[i].transform.position);
                // A local z above -0.5 limits targets to those ahead of or level with the AI, and
                // a target must also be within 3 units.
                if (dir.z > -0.5f)
                {
                    float dis = Vector3.Distance(Vector3.zero, dir);
                    if (dis < 3f)
                    {
                        AIPlayerShoot(HpBarAndTextManager.Instance.MonsterList[i].transform.position);
                    }
                }
            }
        }
    }



    /// <summary>
    /// Flee routine for Low intelligence: it sets isShoot to suspend wandering and sends the agent
    /// to map items while the player is near.
    /// </summary>
    void EludePlayer()
    {
        if (IsTakeDamage)
        {
            // After the AI has been hit, the flee radius grows to 10.
            ExtraShootDis = 5f;
        }

        if (Player.Instance)
        {
            Vector3 dir = transform.InverseTransformPoint(Player.Instance.transform.position);
            float dis = Vector3.Distance(Vector3.zero, dir);

            if (dis < 5f + ExtraShootDis)
            {
                isShoot = true;
                // Items closer to the AI than to the player win at once and trigger a boost.
                // Otherwise each item overwrites the destination, so the last listed item becomes
                // the target.
                for (int i = 0; i < CreateMapBall.Instance.BulletList.Count; i++)
                {
                    if (CreateMapBall.Instance.BulletList[i] != null)
                    {

                        Vector3 dir1 = transform.InverseTransformPoint(CreateMapBall.Instance.BulletList[i].transform.position);
                        float dis1 = Vector3.Distance(Vector3.zero, dir1);

                        Vector3 dir2 = Player.Instance.transform.InverseTransformPoint(CreateMapBall.Instance.BulletList[i].transform.position);
                        float dis2 = Vector3.Distance(Vector3.zero, dir2);

                        //朝远离玩家的方向运动
                        if (dis1 < dis2)
                        {
                            nma.SetDestination(CreateMapBall.Instance.BulletList[i].transform.position);
                            OnAccelerate();
                            return;
                        }
                        else
                        {
                            nma.SetDestination(CreateMapBall.Instance.BulletList[i].transform.position);
                        }
                    }
                }
            }
            else
            {
                // With the player out of range, isShoot is cleared and UpdateAiMove takes over
                // again.
                isShoot = false;
            }
        }



    }



    /// <summary>
    /// Training-map behaviour: shoot when the player is within 5 local units. Otherwise the agent
    /// is disabled and the AI slides at 8 units per second toward the player's position offset by
    /// (Idx, 0, Idx), so AIs with different ids gather at different spots.
    /// </summary>
    void TrainShootPlayer()
    {

        Vector3 dir = transform.InverseTransformPoint(Player.Instance.transform.position);
        float dis = Vector3.Distance(Vector3.zero, dir);
        if (dis < 5f)
        {
            Vector3 target_pos = Player.Instance.transform.position + new Vector3(Random.Range(0, 1), 0, Random.Range(0, 1));

            AIPlayerShoot(target_pos);
        }
        else
        {
            nma.enabled = false;
            transform.position = Vector3.MoveTowards(this.transform.position, Player.Instance.transform.position + new Vector3(Idx, 0f, Idx), Time.deltaTime * 8f);
        }

    }

    /// <summary>
    /// 射击
    /// </summary>
    void AIPlayerShoot(Vector3 pos)
    {
        // Off the training map, each shot starts a one-second strafe unless one is already
        // running.
        if (MapMgr.Instance.index != 4)
        {
            if (IsShootingMove == false)
            {
                StartCoroutine(UpdateShootingMove());
            }
        }

        isShoot = true;

        //注意    解决AI死亡后锁定敌人的鬼影
        transform.LookAt(pos);

        anim.SetFloat("Direction", -0.4f);
        // IsDrop gates the whole shot; it is reset only by BombCooling, which this block starts.
        if (IsDrop == false)
        {
            anim_gun.SetBool("shoot", true);

            switch (Gun)
            {
                case KPIFGun.Bomb:

                    // Thrown weapons only start the throw animation here; the projectile is
                    // created when the animation calls OnDropBomb1 or OnDartArrowShoot.
                    anim.SetBool("Drop", true);

                    break;
                case KPIFGun.Arrow:

                    anim.SetBool("Drop", true);

                    break;
                case KPIFGun.Bullet:
                    gatling_effects.gameObject.SetActive(true);
                    // A Bullet shot is a burst of 5 pooled rounds 0.05 s apart.
                    StartCoroutine(BulletCooling(5));

                    break;
                case KPIFGun.Dart:

                    anim.SetBool("Drop", true);

                    break;
                case KPIFGun.RayGun:

                    // The beam needs an owner and the current gun stats before being enabled for
                    // damage; BombCooling hides it 0.5 s later.
                    shandian.gameObject.SetActive(true);
                    shandian.GetComponent<InfoType>().ParentGo = gameObject;
                    SetGunInfo(shandian);
                    SetInfoTypeAI(shandian);

                    break;
                case KPIFGun.Jiguangqiang:

                    jiguang_bullet.gameObject.SetActive(true);
                    jiguang_bullet.GetComponent<InfoType>().ParentGo = gameObject;
                    SetInfoTypeAI(jiguang_bullet);
                    SetGunInfo(jiguang_bullet);
                    break;
                case KPIFGun.Diandanqiang:
                    gatling_effects.SetActive(true);
                    // A Diandanqiang shot is a single pooled round.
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

                default:
                    break;
            }

            // When the follower upgrade is owned, the follower switches to attacking with each
            // shot.
            if(Xiaogenban)
            {
                XiaogenbanGo.GetComponent<xiaogenban>().OnRobotStateChange(RobotState.Attack);
            }

            IsDrop = true;
            StartCoroutine(BombCooling());
        }

    }
    /// <summary>
    /// Emits i rounds from the pool, choosing the lifetime by ShootRange. Range 0 and any other
    /// value use the Bullet component's timer: 0.3 + 0.03 × ShootDis (0.36 at ShootDis 2). Ranges 1
    /// and 2 use GameObjectSetFalse: 0.2 + 0.1 × ShootDis (0.4 at ShootDis 2). Each round is tagged
    /// as AI, stamped with the current stats and given this object as ParentGo.
    /// </summary>
    IEnumerator BulletCooling(int i)
    {
        switch (ShootRange)
        {
            case 0:
                for (int j = 1; j <= i; j++)
                {
                    GameObject bullet_temp = BulletPool.Get(bullet.name, BulletTrans.position, BulletTrans.rotation, "Prefabs/bullet/");

                    bullet_temp.GetComponent<Bullet>().goSetFlase.RecycleTime = 0.3f + (ShootDis * 0.03f);

                    SetInfoTypeAI(bullet_temp);
                    SetGunInfo(bullet_temp);
                    bullet_temp.GetComponent<InfoType>().ParentGo = gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
            case 1:
                for (int j = 1; j <= i; j++)
                {
                    GameObject bullet_temp = BulletPool.Get(bullet.name, BulletTrans.position, BulletTrans.rotation, "Prefabs/bullet/");

                    bullet_temp.GetComponent<GameObjectSetFalse>().RecycleTime = 0.2f + (ShootDis * 0.1f);

                    SetInfoTypeAI(bullet_temp);
                    SetGunInfo(bullet_temp);
                    bullet_temp.GetComponent<InfoType>().ParentGo = gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
            case 2:
                for (int j = 1; j <= i; j++)
                {
                    GameObject bullet_temp = BulletPool.Get(bullet.name, BulletTrans.position, BulletTrans.rotation, "Prefabs/bullet/"); 

                    bullet_temp.GetComponent<GameObjectSetFalse>().RecycleTime = 0.2f + (ShootDis * 0.1f);

                    SetInfoTypeAI(bullet_temp);
                    SetGunInfo(bullet_temp);
                    bullet_temp.GetComponent<InfoType>().ParentGo = gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
            default:
                // For out-of-range values the Bullet1 prefab is reloaded into the bullet field
                // before the burst.
                bullet = Resources.Load("Prefabs/bullet/Bullet1") as GameObject;
                for (int j = 1; j <= i; j++)
                {
                    GameObject bullet_temp = BulletPool.Get(bullet.name, BulletTrans.position, BulletTrans.rotation, "Prefabs/bullet/");

                    bullet_temp.GetComponent<Bullet>().goSetFlase.RecycleTime = 0.3f + (ShootDis * 0.03f);

                    SetInfoTypeAI(bullet_temp);
                    SetGunInfo(bullet_temp);
                    bullet_temp.GetComponent<InfoType>().ParentGo = gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
        }

        // Clears the firing pose and effect once the last round is out; a 5-round burst takes
        // about 0.25 s.
        anim_gun.SetBool("shoot", false);
        gatling_effects.gameObject.SetActive(false);
        anim.SetFloat("Direction", -1);
    }
    /// <summary>
    /// Same lifetime rules as BulletCooling, but each round comes from the diandan prefab loaded
    /// for the current ShootRange.
    /// </summary>
    IEnumerator DiandanCooling(int i)
    {
        switch (ShootRange)
        {
            case 0:
                for (int j = 1; j <= i; j++)
                {
                    GameObject bullet_temp = BulletPool.Get(diandan.name, BulletTrans.position, BulletTrans.rotation, "Prefabs/bullet/");
                    bullet_temp.GetComponent<Bullet>().goSetFlase.RecycleTime = 0.3f + (ShootDis * 0.03f);

                    SetInfoTypeAI(bullet_temp);
                    SetGunInfo(bullet_temp);
                    bullet_temp.GetComponent<InfoType>().ParentGo = gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
            case 1:
                for (int j = 1; j <= i; j++)
                {
                    GameObject bullet_temp = BulletPool.Get(diandan.name, BulletTrans.position, BulletTrans.rotation, "Prefabs/bullet/");
                    bullet_temp.GetComponent<GameObjectSetFalse>().RecycleTime = 0.2f + (ShootDis * 0.1f);

                    SetInfoTypeAI(bullet_temp);
                    SetGunInfo(bullet_temp);
                    bullet_temp.GetComponent<InfoType>().ParentGo = gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
            case 2:
                for (int j = 1; j <= i; j++)
                {
                    GameObject bullet_temp = BulletPool.Get(diandan.name, BulletTrans.position, BulletTrans.rotation, "Prefabs/bullet/");
                    bullet_temp.GetComponent<GameObjectSetFalse>().RecycleTime = 0.2f + (ShootDis * 0.1f);

                    SetInfoTypeAI(bullet_temp);
                    SetGunInfo(bullet_temp);
                    bullet_temp.GetComponent<InfoType>().ParentGo = gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
            default:
                bullet = Resources.Load("Prefabs/bullet/Bullet1") as GameObject;
                for (int j = 1; j <= i; j++)
                {
                    GameObject bullet_temp = BulletPool.Get(diandan.name, BulletTrans.position, BulletTrans.rotation, "Prefabs/bullet/");
                    bullet_temp.GetComponent<Bullet>().goSetFlase.RecycleTime = 0.3f + (ShootDis * 0.03f);

                    SetInfoTypeAI(bullet_temp);
                    SetGunInfo(bullet_temp);
                    bullet_temp.GetComponent<InfoType>().ParentGo = gameObject;
                    yield return new WaitForSeconds(0.05f);
                }
                break;
        }

        anim_gun.SetBool("shoot", false);
        gatling_effects.gameObject.SetActive(false);
        anim.SetFloat("Direction", -1);
    }
    /// <summary>
    /// Animation event for the bomb throw; the string argument is not read. It hides the held bomb,
    /// instantiates the live bomb at bombPos with AI ownership and stats, and ends the Drop
    /// animation.
    /// </summary>
    public void OnDropBomb1(string s)
    {
        anim_bomb.gameObject.SetActive(false);
        GameObject bullet1 = Instantiate(bomb, bombPos.position, bombPos.rotation);

        SetInfoTypeAI(bullet1);
        SetGunInfo(bullet1);
        bullet1.GetComponent<InfoType>().ParentGo = gameObject;

        
        anim.SetBool("Drop", false);
    }

    /// <summary>
    /// Animation event for releases. "Dart" covers the dart and the three bottle-style throwables,
    /// which share the anim_4 controller, and the case is picked by Gun; "Arrow" fires an arrow.
    /// Any other string does nothing.
    /// </summary>
    public void OnDartArrowShoot(string s)
    {
        //飞镖
        if (s.Equals("Dart"))
        {
            switch (Gun)
            {
                case KPIFGun.Dart:

                    anim_feibiao.gameObject.SetActive(false);
                    GameObject w1 = Instantiate(dart, feibiaoPos.position, feibiaoPos.rotation);

                    SetInfoTypeAI(w1);
                    SetGunInfo(w1);
                    w1.GetComponent<InfoType>().ParentGo = gameObject;
                                       
                    anim.SetBool("Drop", false);

                    break;

                case KPIFGun.Huoyaoping:
                    anim_FireBottle.gameObject.SetActive(false);
                    GameObject huoyaoping = Instantiate(fire_bottle, feibiaoPos.position, feibiaoPos.rotation);

                    SetInfoTypeAI(huoyaoping);
                    SetGunInfo(huoyaoping);
                    huoyaoping.GetComponent<InfoType>().ParentGo = gameObject;

                    anim.SetBool("Drop", false);

                    break;

                case KPIFGun.Huoqiu:
                    anim_FireBottle.gameObject.SetActive(false);
                    GameObject huoqiuGo = Instantiate(huoqiu, feibiaoPos.position, feibiaoPos.rotation);

                    SetInfoTypeAI(huoqiuGo);
                    SetGunInfo(huoqiuGo);
                    huoqiuGo.GetComponent<InfoType>().ParentGo = gameObject;

                    anim.SetBool("Drop", false);

                    break;

                case KPIFGun.Duqidan:
                    anim_FireBottle.gameObject.SetActive(false);
                    GameObject duqidanGo = Instantiate(duqidan, feibiaoPos.position, feibiaoPos.rotation);

                    SetInfoTypeAI(duqidanGo);
                    SetGunInfo(duqidanGo);
                    duqidanGo.GetComponent<InfoType>().ParentGo = gameObject;

                    anim.SetBool("Drop", false);
                    break;

                default:
                    break;
            }
        }

        //箭
        else if (s.Equals("Arrow"))
        {
            gongjian.gameObject.SetActive(false);
            GameObject w1 = Instantiate(arrow, gongjianPos.position, gongjianPos.rotation);

            SetInfoTypeAI(w1);
            SetGunInfo(w1);
            w1.GetComponent<InfoType>().ParentGo = gameObject;
            
            anim.SetBool("Drop", false);
        }
    }

    /// <summary>
    /// Cooldown that re-arms AIPlayerShoot. Bomb waits 1.0 s, shows the held bomb, then 0.43 s more
    /// (1.43 s in total). Darts, arrows and bottles wait 0.5 s, restore their held model, then 0.33
    /// s (0.83 s). Every other weapon waits 0.5 s and hides the beams.
    /// </summary>
    IEnumerator BombCooling()
    {
        if (IsStartShootCooling == false)
        {
            IsStartShootCooling = true;
            if (Gun == KPIFGun.Bomb)
            {
                yield return new WaitForSeconds(1.0f);
                // Gun is checked again after the wait because OnAIChangeGun may have switched
                // weapons in the meantime.
                if (Gun == KPIFGun.Bomb && anim_bomb.gameObject)
                {
                    anim_bomb.gameObject.SetActive(true);
                }
                yield return new WaitForSeconds(0.43f);
            }
            else if (Gun == KPIFGun.Dart || Gun == KPIFGun.Arrow || Gun == KPIFGun.Huoyaoping || Gun == KPIFGun.Duqidan || Gun == KPIFGun.Huoqiu)
            {
                yield return new WaitForSeconds(0.5f);
                if (Gun == KPIFGun.Dart && anim_feibiao.gameObject)
                {
                    anim_feibiao.gameObject.SetActive(true);
                }
                if (Gun == KPIFGun.Arrow && gongjian.gameObject)
                {
                    gongjian.gameObject.SetActive(true);
                }
                if (Gun == KPIFGun.Huoyaoping || Gun == KPIFGun.Duqidan || Gun == KPIFGun.Huoqiu )
                {
                    if (anim_FireBottle.gameObject)
                    {
                        anim_FireBottle.gameObject.SetActive(true);
                    }
                }



                yield return new WaitForSeconds(0.33f);


            }
            else
            {
                yield return new WaitForSeconds(0.5f);
                if (shandian)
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

    //AI获取积分(积分影响最新的AI)
    public override void AddExp(float value)
    {
        // Score and experience grow together, and the duel score and the blood-strip board are
        // refreshed.
        Score += (int)value;

        if (UIManager.Instance.sceneType == SceneIDType.OneVOne)
        {
            MapMgr.Instance.OneAiScore = Score;
        }


        UIManager.Instance.bloodStripsPage.GetComponent<UIBloodStripsPage>().ReFreshNameAndScore(Idx, Name, Score);

        curLevelExp = curLevelExp + (int)value;

        if (HpBarLabel)
        {
            HpBarLabel.OnUpdateBglv(curLevelExp, GetExpMaxByLV(LV));
        }

        // Levels are paid off in a loop. Example, if level 1 needs 100 and level 2 needs 150:
        // gaining 300 from 0 leaves 200 after the first level and 50 after the second, so LV rises
        // by 2 and OnAILevUp(2) runs. curLevelExp is then set to 0, so those 50 are not carried
        // over.
        if (GetExpMaxByLV(LV) <= curLevelExp)
        {
            addLevelVal++;
            curLevelExp = curLevelExp - GetExpMaxByLV(LV);


            while (GetExpMaxByLV(LV + addLevelVal) <= curLevelExp)
            {
                curLevelExp = curLevelExp - GetExpMaxByLV(LV + addLevelVal);
                addLevelVal++;
            }


            // Pooled level-up effect using the player's prefab, placed 2 units above the AI and
            // tied to it.
            GameObject eff = BulletPool.Get(Player.Instance.eff_levup.name, transform.position + new Vector3(0f, 2f, 0f), Quaternion.identity, "Prefabs/effects/");
            eff.GetComponent<LevUpEff>().parentGo = gameObject;

            LV = LV + addLevelVal;


            HpBarLabel.SetLv(LV);

            //动态升级1-22个技能
            OnAILevUp(addLevelVal);

            AddHp(HP_Max - HP_Cur);
            // Full heal on level-up, after OnAILevUp may have raised HP_Max through Hp upgrades.
            HP_Cur = HP_Max;

            addLevelVal = 0;
            curLevelExp = 0;
        }
    }
    //随机移动
    IEnumerator UpdateShootingMove()
    {
        // Strafe during a shot: integer Random.Range(1,3) gives 1 or 2, so the agent is sent 5
        // units to the left or right. After one second both flags clear and wandering resumes.
        IsShootingMove = true;


        int randomNum = Random.Range(1, 3);
        Vector3 targetPos = Vector3.zero;
        switch (randomNum)
        {
            case 1:
                //对比玩家的位置和随机位置哪个近，就往哪个方向移动
                targetPos = transform.position + transform.right * -5f;
                nma.SetDestination(targetPos);
                break;
            case 2:
                targetPos = transform.position + transform.right * 5f;
                nma.SetDestination(targetPos);
                break;
            case 3:
                targetPos = transform.position + transform.forward * -5f;
                nma.SetDestination(targetPos);
                break;
            default:
                break;
        }

        OnAiPlaySound(ac_run);

        yield return new WaitForSeconds(1);
        IsShootingMove = false;
        isShoot = false;
    }

    /// <summary>
    /// Does not interrupt a clip already playing, so frequent calls from the move code don't
    /// restart the sound.
    /// </summary>
    public void OnAiPlaySound(AudioClip ac)
    {
        if (audios.isPlaying)
        {
            return;
        }

        audios.clip = ac;
        audios.Play();
    }

    /// <summary>
    /// Death sequence: physics switched off, a tombstone spawned and an item drop triggered at the
    /// AI's position. The AI is then unlisted and destroyed, and OnDisable removes its HP bar.
    /// </summary>
    public void OnAIPlayerDie()
    {
        if (IsDie == false)
        {
            IsDie = true;

            GetComponent<CharacterController>().enabled = false;
            GetComponent<BoxCollider>().isTrigger = false;

            BulletPool.Get(Tombstone.name, transform.position, Quaternion.identity, "Prefabs/prop/");


            CreateMapBall.Instance.OnRandomGiftCreateBall(transform.position, 0);
            // In a duel the id, level, name, weapon and score are kept in MapMgr so the next spawn
            // matches; the third death ends the duel through Player.OneVOneFinish.
            if (UIManager.Instance.sceneType == SceneIDType.OneVOne)
            {
                MapMgr.Instance.OneAIId = Idx;
                MapMgr.Instance.OneAILV = LV;
                MapMgr.Instance.OneAIName = Name;
                MapMgr.Instance.oneAIGun = Gun;
                MapMgr.Instance.OneAIDieNum++;
                MapMgr.Instance.OneAiScore = Score;
                //如果AI死亡了3次,胜利
                if (MapMgr.Instance.OneAIDieNum >= 3)
                {
                    Player.Instance.OneVOneFinish();
                }
            }

            if (UIManager.Instance.sceneType == SceneIDType.Scrimmage)
            {
                MapMgr.Instance.zaixianAIId = Idx;
                MapMgr.Instance.zaixianAILV = LV;
                MapMgr.Instance.zaixianAIGun = Gun;
            }

            // Removal comes before Destroy so that other AIs' ShootAIPlayer loops stop seeing this
            // entry.
            AIManager.Instance.AIList.Remove(gameObject);

            GameObject.Destroy(gameObject);
        }
    }

    /// <summary>
    /// Grass hides the model only when the player is not in grass; the model returns after 3 s
    /// through ModelSetTrue, or on leaving the grass.
    /// </summary>
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals("Grass") && !Player.Instance.IsInGrass)
        {
            anim.gameObject.SetActive(false);
            IsInGrass = true;
            StartCoroutine("ModelSetTrue");
        }
        if (col.gameObject.tag.Equals("Gas"))
        {
            // Gas hurts for 10 on entry. isGasHurt is cleared on leaving the gas, so the next
            // entry hurts again.
            if (!isGasHurt)
            {
                TakeDamage(10);
                isGasHurt = true;
            }
        }
        if (col.gameObject.tag.Equals("Water"))
        {
            // Water halves the agent speed to 2.5. Leaving water sets the usual 5 again.
            nma.speed = 2.5f;
        }




    }
    /// <summary>
    /// Set on entering gas so only the first contact hurts; OnTriggerExit clears it.
    /// </summary>
    bool isGasHurt = false;

    /// <summary>
    /// Undoes the enter effects: shows the model, restores speed 5 after water, and re-arms gas
    /// damage.
    /// </summary>
    void OnTriggerExit(Collider col)
    {
        if (col.gameObject.tag.Equals("Grass"))
        {
            anim.gameObject.SetActive(true);
            IsInGrass = false;
        }

        if (col.gameObject.tag.Equals("Water"))
        {
            nma.speed = 5f;
        }
        if (col.gameObject.tag.Equals("Gas"))
        {
            isGasHurt = false;
        }
    }

    /// <summary>
    /// Reveals the model 3 s after it was hidden in grass, even if the AI is still inside.
    /// </summary>
    IEnumerator ModelSetTrue()
    {
        yield return new WaitForSeconds(3f);
        anim.gameObject.SetActive(true);
        IsInGrass = false;
    }

    /// <summary>
    /// Marks a projectile as AI-owned through its InfoType component.
    /// </summary>
    void SetInfoTypeAI(GameObject go)
    {
        go.GetComponent<InfoType>().SetInfoType(KPIFType.AI);
    }
    /// <summary>
    /// Copies the current gun stats into a fresh InfoType and passes it to the projectile, so later
    /// upgrades do not affect projectiles already fired.
    /// </summary>
    void SetGunInfo(GameObject go)
    {
        InfoType info_temp = new InfoType();
        info_temp.ShootDistance = ShootDis;
        info_temp.ShootRange = ShootRange;
        info_temp.Crit = Crit;
        info_temp.IsThroughWall = IsThroughWall;
        info_temp.ShootSpeed = ShootSpeed;
        info_temp.DecelerateEff = DecelerateEff;
        info_temp.Delay = Delay;
        go.GetComponent<InfoType>().SetGunInfo(info_temp);
    }

    /// <summary>
    /// 优点中等速度侠客的技能
    /// </summary>
    void OnAccelerate()
    {
   

            // One boost at a time: speed 10 and the Ufo effect for 5 s, with the 30 to 79 s
            // cooldown counted from the same moment.
            if (IsCanAccelerate == true)
            {
                IsCanAccelerate = false;

                //加速冷却
                StartCoroutine("Iscanaccelerate");
                nma.speed = 10;
                Ufo.SetActive(true);
                StartCoroutine("OnAccelerateFinish");
            }
        
   

    }
    /// <summary>
    /// Ends the boost by restoring speed 5 and hiding the effect.
    /// </summary>
    IEnumerator OnAccelerateFinish()
    {
        yield return new WaitForSeconds(5);

        nma.speed = 5f;

        Ufo.SetActive(false);
    }

    /// <summary>
    /// Re-arms OnAccelerate after a random whole-second delay.
    /// </summary>
    IEnumerator Iscanaccelerate()
    {
        yield return new WaitForSeconds(Random.Range(30, 80));

        IsCanAccelerate = true;
    }

    /// <summary>
    /// External switch for AIState; only Fight runs the move and shoot logic in Update.
    /// </summary>
    public void OnChangeState(PlayerState state)
    {
        AIState = state;
    }


    /// <summary>
    /// Slows the agent to 2.5 before the base effect runs.
    /// </summary>
    public override void OnDecelerate()
    {
        nma.speed = 2.5f;
        base.OnDecelerate();
    }

    /// <summary>
    /// Restores the agent to speed 5 before the base recovery runs.
    /// </summary>
    public override void OnRecover()
    {
        nma.speed = 5f;
        base.OnRecover();
    }



    /// <summary>
    /// Equips a weapon. Every held model is hidden first, and the bottle and gun models are
    /// destroyed because each case builds new ones. The case then picks the animator controller and
    /// loads the projectile or model for the chosen Gun, and OnLoadBullet finally loads the
    /// ShootRange-specific projectile.
    /// </summary>
    public void OnAIChangeGun(KPIFGun gunType)
    {
        //更改模型先重头全部隐藏
        Gun = gunType;
        if(anim_gun)
            anim_gun.gameObject.SetActive(false);
        if(gatling_effects)
            gatling_effects.SetActive(false);

        if (anim_bomb)
            anim_bomb.gameObject.SetActive(false);
        if (anim_gongjian)
            anim_gongjian.gameObject.SetActive(false);
        if (gongjian)
            gongjian.gameObject.SetActive(false);
        if (anim_feibiao)
            anim_feibiao.gameObject.SetActive(false);
        if (anim_raygun)
            anim_raygun.gameObject.SetActive(false);
        if (shandian)
            shandian.gameObject.SetActive(false);

        if (anim_FireBottle)
        {
            Destroy(anim_FireBottle);
        }
        if (anim_diandanqiang)
        {
            Destroy(anim_diandanqiang);
        }
            switch (gunType)
            {
                // Each case resets IsDrop so a weapon change during a cooldown does not leave the
                // AI unable to fire.
                case KPIFGun.Bomb:
                    IsDrop = false;
                    Gun = KPIFGun.Bomb;
                    anim.runtimeAnimatorController = anim_2;
                    anim.SetFloat("Speed", 1);


                    anim_bomb = Instantiate(Resources.Load("Prefabs/weapon/Bomb") as GameObject);
                    anim_bomb.gameObject.SetActive(true);
                    anim_bomb.transform.parent = bomb_weaponTrans;
                    anim_bomb.transform.localPosition = Vector3.zero;
                    anim_bomb.transform.localEulerAngles = Vector3.zero;
                    break;
                case KPIFGun.Arrow:
                    IsDrop = false;
                    Gun = KPIFGun.Arrow;
                    anim.runtimeAnimatorController = anim_3;


                    anim_gongjian = Instantiate(Resources.Load("Prefabs/weapon/gongjian") as GameObject);
                    anim_gongjian.gameObject.SetActive(true);
                    anim_gongjian.transform.parent = arrow_weaponTrans;
                    anim_gongjian.transform.localPosition = Vector3.zero;
                    anim_gongjian.transform.localEulerAngles = Vector3.zero;
                    // The arrow model prefab is chosen by ShootRange + 1, for example "arrow_3" at
                    // ShootRange 2.
                    gongjian = Instantiate(Resources.Load("Prefabs/bullet/arrow_" + (ShootRange + 1)) as GameObject);
                    gongjian.gameObject.SetActive(true);
                    gongjian.transform.parent = anim_gongjian.transform;
                    gongjian.transform.localPosition = new Vector3(0f, -0.2f, 0f);
                    gongjian.transform.localEulerAngles = Vector3.zero;
                    break;
                case KPIFGun.Bullet:
                    IsDrop = false;
                    Gun = KPIFGun.Bullet;
                    anim.runtimeAnimatorController = anim_1;
                    anim_gun.gameObject.SetActive(true);
                    gatling_effects.SetActive(false);
                    break;
                case KPIFGun.Dart:
                    IsDrop = false;
                    Gun = KPIFGun.Dart;
                    anim.runtimeAnimatorController = anim_4;

                    anim_feibiao = Instantiate(Resources.Load("Prefabs/bullet/feibiao_" + (ShootRange + 1)) as GameObject);
                    anim_feibiao.gameObject.SetActive(true);
                    anim_feibiao.transform.parent = dart_weaponTrans;
                    anim_feibiao.transform.localPosition = Vector3.zero;
                    anim_feibiao.transform.localEulerAngles = Vector3.zero;
                    break;
                case KPIFGun.RayGun:
                    IsDrop = false;
                    Gun = KPIFGun.RayGun;
                    anim.runtimeAnimatorController = anim_5;

                    anim_raygun = Instantiate(Resources.Load("Prefabs/weapon/raygun") as GameObject);
                    anim_raygun.gameObject.SetActive(true);
                    anim_raygun.transform.parent = RayGun_weaponTrans;
                    anim_raygun.transform.localPosition = Vector3.zero;
                    anim_raygun.transform.localEulerAngles = Vector3.zero;
                    shandian = Instantiate(Resources.Load("Prefabs/weapon/Ray") as GameObject);
                    shandian.gameObject.SetActive(true);
                    shandian.transform.parent = Ray_Trans;
                    shandian.transform.localEulerAngles = Vector3.zero;
                    shandian.transform.localPosition = Vector3.zero;
                    // The beam is built under Ray_Trans but left inactive until AIPlayerShoot
                    // enables it.
                    shandian.gameObject.SetActive(false);
                    break;
                case KPIFGun.Huoyaoping:
                    IsDrop = false;
                    anim.runtimeAnimatorController = anim_4;
                    GameObject burningbottlePre = (GameObject)Resources.Load("Prefabs/bullet/FireBottle");
                    anim_FireBottle = Instantiate(burningbottlePre, burningbottlePre.transform.position, burningbottlePre.transform.rotation);
                    anim_FireBottle.transform.parent = WeaponPos;
                    anim_FireBottle.transform.localScale = Vector3.one;
                    anim_FireBottle.transform.localPosition = Vector3.zero;
                    anim_FireBottle.transform.localRotation = Quaternion.identity;
                    fire_bottle = (GameObject)Resources.Load("Prefabs/bullet/fire_bottle");
                    break;

                case KPIFGun.Duqidan:
                    IsDrop = false;
                    anim.runtimeAnimatorController = anim_4;
                    GameObject dugasPre = (GameObject)Resources.Load("Prefabs/bullet/Duqidan");
                    anim_FireBottle = Instantiate(dugasPre, dugasPre.transform.position, dugasPre.transform.rotation);
                    anim_FireBottle.transform.parent = DuqidanPos;
                    anim_FireBottle.transform.localScale = Vector3.one * 0.6f;
                    anim_FireBottle.transform.localPosition = Vector3.zero;
                    anim_FireBottle.transform.localRotation = Quaternion.identity;
                    duqidan = (GameObject)Resources.Load("Prefabs/bullet/duqidan_gas");
                    break;


                case KPIFGun.Huoqiu:
                    IsDrop = false;
                    anim.runtimeAnimatorController = anim_4;
                    GameObject fire_ballPre = (GameObject)Resources.Load("Prefabs/bullet/FireBall");
                    anim_FireBottle = Instantiate(fire_ballPre, fire_ballPre.transform.position, fire_ballPre.transform.rotation);
                    anim_FireBottle.transform.parent = DuqidanPos;
                    anim_FireBottle.transform.localScale = Vector3.one * 0.4f;
                    anim_FireBottle.transform.localPosition = Vector3.zero;
                    anim_FireBottle.transform.localRotation = Quaternion.identity;
                    huoqiu = (GameObject)Resources.Load("Prefabs/bullet/fire_ball");
                    break;

                case KPIFGun.Jiguangqiang:
                    IsDrop = false;
                    anim.runtimeAnimatorController = anim_5;
                    GameObject LaserGunPre = (GameObject)Resources.Load("Prefabs/bullet/LaserGun");
                    anim_diandanqiang = Instantiate(LaserGunPre);
                    anim_diandanqiang.transform.parent = WeaponPos_Gun;
                    anim_diandanqiang.transform.localPosition = Vector3.zero;
                    anim_diandanqiang.transform.localRotation = Quaternion.identity;
                    jiguang = (GameObject)Resources.Load("Prefabs/bullet/jiguang1");
                    break;


                case KPIFGun.Diandanqiang:
                    IsDrop = false;
                    anim.runtimeAnimatorController = anim_5;
                    GameObject diandanPre = (GameObject)Resources.Load("Prefabs/bullet/ElectricityPlay");
                    anim_diandanqiang = Instantiate(diandanPre);
                    anim_diandanqiang.transform.parent = diandanqiangPos;
                    anim_diandanqiang.transform.localPosition = Vector3.zero;
                    anim_diandanqiang.transform.localRotation = Quaternion.identity;
                    diandan = (GameObject)Resources.Load("Prefabs/bullet/diandan1");             
                    break;

                default:
                    break;
            }
        

        // A follower, if owned, switches to the same weapon.
        if(Xiaogenban)
        {
            XiaogenbanGo.GetComponent<xiaogenban>().OnChangeGun(gunType);
        }
        // The argument is 1 to 3 and selects the numbered projectile prefab, for example "Bullet2"
        // at ShootRange 1.
        OnLoadBullet(ShootRange + 1);
    }


    /// <summary>
    /// Applies one upgrade. ShootDis, ShootRange and ShootSpeed step by 1 up to 2. The flag-type
    /// upgrades take effect only once. Shield and ShieldAround replace each other, and Hp raises
    /// only HP_Max.
    /// </summary>
    public void OnUpgrade(UpgradeGunInfoType upgrade)
    {
        switch (upgrade)
        {
            case UpgradeGunInfoType.None:
                break;
            case UpgradeGunInfoType.ShootDis:
                ShootDis++;
                if (ShootDis >= 2)
                {
                    ShootDis = 2;
                }
                break;
            case UpgradeGunInfoType.ShootRange:
                ShootRange++;
                if (ShootRange >= 2)
                {
                    ShootRange = 2;
                }
                // A higher ShootRange changes projectile prefabs, so they are reloaded straight
                // away.
                OnLoadBullet(ShootRange + 1);
                break;
            case UpgradeGunInfoType.Crit:
                if (Crit == false)
                {
                    Crit = true;
                }
                break;
            case UpgradeGunInfoType.IsThroughWall:
                if (IsThroughWall == false)
                {
                    IsThroughWall = true;
                }
                break;
            case UpgradeGunInfoType.ShootSpeed:
                ShootSpeed++;
                if (ShootSpeed >= 2)
                {
                    ShootSpeed = 2;
                }
                break;
            case UpgradeGunInfoType.DecelerateEff:

                break;
            case UpgradeGunInfoType.Delay:

                break;
            case UpgradeGunInfoType.Hp:

                // Only the maximum grows by 20; current health is unchanged until the next full
                // heal.
                HP_Max = HP_Max + 20;
                UpdateHpSlider();
                break;
            case UpgradeGunInfoType.Defense:
                Defense = Defense + 10;
                break;
            case UpgradeGunInfoType.Shield:
                // Switching to the static shield removes the orbiting one and adds the +30 Defense
                // effect.
                if (IsShield == false)
                {
                    IsShield = true;
                    Xuanzhuandunpai = false;
                    if (XuanzhuandunpaiGo)
                    {
                        Destroy(XuanzhuandunpaiGo);
                    }
                    OnShowJingzhihudun();
                }
                break;
            case UpgradeGunInfoType.ShieldAround:
                // Switching to the orbiting shield takes back the static shield's Defense before
                // creating the orbiter under the AI.
                if (Xuanzhuandunpai == false)
                {
                    Xuanzhuandunpai = true;
                    IsShield = false;
                    OnHideJingzhihudun();
                    XuanzhuandunpaiGo = Instantiate(Resources.Load("Prefabs/prop/ShieldAround"), transform.position, Quaternion.identity) as GameObject;
                    XuanzhuandunpaiGo.GetComponentInChildren<xuanzhanhudun>().idx = Idx;
                    XuanzhuandunpaiGo.transform.parent = transform;
                }
                break;
            case UpgradeGunInfoType.Biandabocai:
                if (Biandabocai == false)
                {
                    Biandabocai = true;
                    // Grows the AI by 0.3 per axis and adds 15% damage, rounded down (14 becomes
                    // 16). ShootDis gains 1 outside the cap of 2, so it can reach 3.
                    transform.localScale += Vector3.one * 0.3f;
                    ShootDis = ShootDis + 1;
                    Damage = Damage + Mathf.FloorToInt(Damage * 0.15f);
                }
                break;
            case UpgradeGunInfoType.Jifenzengjia:
                Jifenzengjia = true;
                break;
            case UpgradeGunInfoType.Xiaogenban:
                if (Xiaogenban == false)
                {
                    Xiaogenban = true;
                    // The follower robot is spawned at the AI but not parented to it; it receives
                    // this AI's id and PlayerInfo.
                    XiaogenbanGo = Instantiate(Resources.Load("Prefabs/prop/Robot"), gameObject.transform.position, Quaternion.identity) as GameObject;
                    XiaogenbanGo.GetComponent<xiaogenban>().idx = Idx;
                    XiaogenbanGo.GetComponent<xiaogenban>().PlyaerGO = GetComponent<PlayerInfo>();
                }
                break;

            case UpgradeGunInfoType.Xixuedafa:
                if (Xixuedafa == false)
                {
                    Xixuedafa = true;
                    XixuedafaGo = Instantiate(Resources.Load("Prefabs/prop/xixue") as GameObject);
                    XixuedafaGo.transform.parent = transform;
                    XixuedafaGo.transform.localPosition = Vector3.zero;
                    XixuedafaGo.GetComponent<xixuedafa>().idx = Idx;
                    XixuedafaGo.GetComponent<xixuedafa>().TarPlayer = gameObject;
                }
                break;
            case UpgradeGunInfoType.Citie:

                if (Citie == false)
                {
                    Citie = true;
                    CitieGo = Instantiate(Resources.Load("Prefabs/prop/citie") as GameObject);
                    CitieGo.transform.parent = transform;
                    CitieGo.transform.localPosition = new Vector3(0f, 0.5f, 0f);
                }
                break;
            case UpgradeGunInfoType.Xuanzhuanfeibiao:

                if (Xuanzhuanfibiao == false)
                {
                    Xuanzhuanfibiao = true;
                    XuanzhuanfeibiaoGo = Instantiate(Resources.Load("Prefabs/prop/Xuanzhuanfeibiao")) as GameObject;
                    XuanzhuanfeibiaoGo.GetComponentInChildren<xuanzhuanfeibiao>().idx = Idx;
                    XuanzhuanfeibiaoGo.transform.parent = transform;
                    XuanzhuanfeibiaoGo.transform.localPosition = Vector3.zero;
                }
                break;
            default:
                break;

        }
    }

    public override void TakeDamage(int damage)
    {
        // IsPlayerHurt turns true the first time the AI takes a hit while the player is within 5
        // local units, whoever dealt the damage. After that ShootPlayer no longer applies its
        // low-level leniency.
        if (IsPlayerHurt == false)
        {
            Vector3 dir = transform.InverseTransformPoint(Player.Instance.transform.position);
            float dis = Vector3.Distance(Vector3.zero, dir);
            if (dis < 5f)
            {
                IsPlayerHurt = true;
            }
        }

        if (IsHurt == false)
        {
            // Any accepted hit cancels the duel chase mode.
            if (UIManager.Instance.sceneType == SceneIDType.OneVOne || UIManager.Instance.sceneType == SceneIDType.Scrimmage)
            {
                isOneVoneStopUpdateShoot = false;
            }
            //是否受伤
            IsTakeDamage = true;

 



            IsHurt = true;
            StartCoroutine("HurtCooling");

            // Example: 110 HP and a 14 damage hit leave 96, shown as 4.8 on the 20-HP-per-unit
            // slider; reaching 0 or less runs the death sequence.
            HP_Cur = HP_Cur - damage;

            HpBarSlider.maxValue = HP_Max / 20;
            HpBarSlider.value = HP_Cur / 20f;

            if (HP_Cur <= 0)
            {
                OnAIPlayerDie();
            }
        }
    }
    /// <summary>
    /// Ends the 0.3 s immunity that follows each accepted hit.
    /// </summary>
    IEnumerator HurtCooling()
    {
        yield return new WaitForSeconds(0.3f);
        IsHurt = false;
    }

    /// <summary>
    /// The wait only happens if IsHurt is already true when the coroutine starts, which is how
    /// InitAIPlayer and ReviveAIPlayer call it.
    /// </summary>
    IEnumerator incinvible()
    {
        if (IsHurt == true)
        {
            yield return new WaitForSeconds(2);
            IsHurt = false;
        }
    }

    /// <summary>
    /// Polled every 0.5 s from Start and also called after an Hp upgrade.
    /// </summary>
    void UpdateHpSlider()
    {
        if (HpBarSlider)
        {
            //每格有20血
            HpBarSlider.maxValue = HP_Max / 20;
            HpBarSlider.value = HP_Cur / 20f;
        }

    }

    public override void AddHp(int value)
    {
      
    }

    //炸弹伤害调整
    public override void BombAttackColling(int damage)
    {
        // At most one bomb hit is accepted per second. The reset coroutine starts only while the
        // component is active and enabled.
        if (IsBombAttackColling == false)
        {
            IsBombAttackColling = true;
            TakeDamage(damage);
            if (isActiveAndEnabled == true)
            {
                StartCoroutine("BombAttackCollingTimer");
            }
        }
    }

    /// <summary>
    /// Re-allows bomb damage one second after the last accepted bomb hit.
    /// </summary>
    IEnumerator BombAttackCollingTimer()
    {
        yield return new WaitForSeconds(1f);
        IsBombAttackColling = false;
    }

    /// <summary>
    /// Set by TakeDamage; it switches off ShootPlayer's lenient mode against low-level players.
    /// </summary>
    bool IsPlayerHurt = false;
    bool IsBombAttackColling = false;

    /// <summary>
    /// Spends each gained level on a random perk. In duels it is an upgrade from enum values 1 to
    /// 18, plus Xixuedafa for Supert (which only acts once). Elsewhere a 50% roll switches to a
    /// weapon from enum values 1 to 5, and otherwise it applies an upgrade.
    /// </summary>
    public void OnAILevUp(int LevUpNum)
    {
        if (IsInGrass == false)
        {
            anim.gameObject.SetActive(true);
        }
        //一次升级随机升级一个技能    
        for (int i = 0; i < LevUpNum; i++)
        {
            if (UIManager.Instance.sceneType == SceneIDType.OneVOne)
            {
                OnUpgrade((UpgradeGunInfoType)Random.Range(1, 19));
                if (onevoneaiType == OneVOneAIType.Supert)
                {
                    OnUpgrade(UpgradeGunInfoType.Xixuedafa);
                }
            }
            else
            {
                if (Random.Range(0, 100) < 50)
                {
                    OnAIChangeGun((KPIFGun)Random.Range(1, 6));
                }
                else
                {
                    OnUpgrade((UpgradeGunInfoType)Random.Range(1, 19));
                }
            }
        }
    }
    /// <summary>
    /// Runs on deactivation and on Destroy. It stops every coroutine, including cooldowns and
    /// boosts, and removes the HP bar.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
        Destroy(HpBarUGUI);
    }
    /// <summary>
    /// Adds the pooled shield effect and +30 Defense only while IsShield is set.
    /// </summary>
    void OnShowJingzhihudun()
    {
        if (IsShield)
        {
            JingzhihudunGo = BulletPool.Get("jingangzhao_anniu", transform.position, Quaternion.identity, "Prefabs/prop/");
            JingzhihudunGo.GetComponent<jingzhihuduan>().idx = Idx;
            Defense = Defense + 30;
        }

    }

    /// <summary>
    /// Takes back the 30 Defense only if the shield effect is still active, so calls without a
    /// shown shield leave Defense unchanged.
    /// </summary>
    void OnHideJingzhihudun()
    {
        if (JingzhihudunGo && JingzhihudunGo.activeInHierarchy == true)
        {
            Defense = Defense - 30;
            JingzhihudunGo.GetComponent<jingzhihuduan>().OnSetFalse();
        }
    }

    /// <summary>
    /// Loads the projectile prefab for the current Gun, with num (ShootRange + 1, so 1 to 3)
    /// picking the numbered variant. Arrow and Dart also rebuild their held models. Jiguangqiang
    /// rebuilds its beam under the held gun model, so that model must already exist.
    /// </summary>
    void OnLoadBullet(int num)
    {
        switch (Gun)
        {
            case KPIFGun.Bomb:
                bomb = Resources.Load("Prefabs/bullet/Bomb") as GameObject;
                break;
            case KPIFGun.Arrow:
                arrow = Resources.Load("Prefabs/bullet/Arrow" + num) as GameObject;

                Destroy(gongjian);
                gongjian = Instantiate(Resources.Load("Prefabs/bullet/arrow_" + num) as GameObject);
                gongjian.gameObject.SetActive(true);
                gongjian.transform.parent = anim_gongjian.transform;
                gongjian.transform.localPosition = new Vector3(0f, -0.2f, 0f);
                gongjian.transform.localEulerAngles = Vector3.zero;
                gongjian.SetActive(true);
                break;
            case KPIFGun.Bullet:
                bullet = Resources.Load("Prefabs/bullet/Bullet" + num) as GameObject;
                break;
            case KPIFGun.Dart:
                dart = Resources.Load("Prefabs/bullet/Dart" + num) as GameObject;


                Destroy(anim_feibiao);
                anim_feibiao = Instantiate(Resources.Load("Prefabs/bullet/feibiao_" + num) as GameObject);

                anim_feibiao.gameObject.SetActive(true);
                anim_feibiao.transform.parent = dart_weaponTrans;
                anim_feibiao.transform.localPosition = Vector3.zero;
                anim_feibiao.transform.localEulerAngles = Vector3.zero;
                anim_feibiao.gameObject.SetActive(true);
                break;
            case KPIFGun.RayGun:
                rayGun = Resources.Load("Prefabs/bullet/Ray") as GameObject;
                break;
            case KPIFGun.Jiguangqiang:
                jiguang = Resources.Load("Prefabs/bullet/jiguang" + num) as GameObject;

                if (jiguang_bullet)
                {
                    Destroy(jiguang_bullet);
                }
                jiguang_bullet = Instantiate(jiguang, jiguang.transform.position, jiguang.transform.rotation);
                jiguang_bullet.transform.parent = anim_diandanqiang.transform;
                jiguang_bullet.transform.localPosition = new Vector3(0, -1.7f, 0.185f);
                jiguang_bullet.transform.localRotation = Quaternion.identity;
                break;
            case KPIFGun.Diandanqiang:
                diandan = Resources.Load("Prefabs/bullet/diandan" +  num) as GameObject;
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
            default:
                break;
        }
    }
}
