/*
 * Runs a thrown dart that flies out to a point ahead of its spawn, turns back to home on its owner
 * ParentGo, and destroys itself on reaching it. Start copies IsThroughWall to the child
 * DisableTriggerOnPlayerExit, picks the target from the shooter's movement state and starts the
 * Shoot coroutine. Shoot hands off to ShootBack once isArrived is set. OnTriggerEnter damages
 * monsters and opposing players on contact and applies knockback. On a player kill it grants
 * experience, runs the death handling and updates the daily mission counters. OnshowFxWall is
 * called by the child trigger on walls, and BulletDisable removes the dart without any effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dart : InfoType
{
    private Vector3 target;     //目标飞行点

    public GameObject bloodeff;
    public GameObject walleff;

    private float distance;         //箭头飞行的距离
    /// <summary>
    /// Set by Shoot once the dart is within 0.2 units of the target; it ends the outbound loop.
    /// </summary>
    public bool isArrived;
    private PlayerState playerstate;
    private Transform originalTrans;
    public AudioSource audios_Dart;

    public int Damage = 20;
    public float moveSpeed = 5f;

    /// <summary>
    /// Spawn forward direction, kept so OnshowFxWall can place its effect along the original flight
    /// line even after LookAt has turned the dart around.
    /// </summary>
    private Vector3 drec = Vector3.zero;
    private int targetDis; //目标飞行距离
    /// <summary>
    /// Holds the last computed damage against a player and is overwritten on every hit.
    /// </summary>
    private int damage_all = 0;
    private bool isBack;
    bool IsHurt = false;
    /// <summary>
    /// Limits the in-game hint to once per dart even if several kills are handled.
    /// </summary>
    bool isPlayHint;
    void Update()
    {
    }

    void Start()
    {
        // The child trigger needs this flag, because when IsThroughWall is true it ignores every
        // terrain contact.
        if (IsThroughWall)
        {
            GetComponentInChildren<DisableTriggerOnPlayerExit>().IsThroughWall = true;

        }
        else
        {
            GetComponentInChildren<DisableTriggerOnPlayerExit>().IsThroughWall = false;
        }
        drec = transform.forward;      //获取炸弹发射方向
        originalTrans = transform;
        // The state is read from Player.Instance rather than from ParentGo.
        playerstate = Player.Instance.playermove.GetComponent<PlayerMove>().GetPlayerState();

        // Range grows by 2 units per ShootDistance step from a base of 6; for example,
        // ShootDistance 2 gives 6 + 4 = 10 units ahead.
        targetDis = 6 + 2 * ShootDistance;      //设置飞行距离
        target = transform.position + transform.forward * targetDis;        //子弹飞行方向位置

        switch (playerstate)
        {
            case PlayerState.Normal:
                break;
            case PlayerState.Accelerate:
                break;
            case PlayerState.Upward:
                // Upward and Downward replace the range with a fixed short throw of 4 units ahead
                // plus 2.5 up or 1.8 down, ignoring ShootDistance.
                target = transform.position + transform.forward * 4f + transform.up * 2.5f;

                break;
            case PlayerState.Downward:
                target = transform.position + transform.forward * 4f + transform.up * -1.8f;
                break;
            default:
                break;
        }

        distance = Vector3.Distance(transform.position, target);
        StartCoroutine(Shoot());

        audios_Dart.Play();
        isPlayHint = false;
    }

    IEnumerator Shoot()
    {
        while (!isArrived)
        {
            Vector3 targetPosition = target;

            float currentDis = Vector3.Distance(transform.position, target);
      
            // The outbound leg aims at the target each frame, so a target above or below the aim
            // line is reached too. The step is capped at the remaining distance so the dart cannot
            // pass the target in one frame.
            transform.LookAt(targetPosition);
            transform.Translate(Vector3.forward * Mathf.Min(moveSpeed * Time.deltaTime, currentDis));

            // The 0.2 threshold is tested on the distance measured before this frame's step, so
            // arrival is flagged on the frame after the dart reaches the point.
            if (currentDis < 0.2f)
            {
                isArrived = true;

            }
            yield return null;
        }

        // The loop exits only once isArrived is true, whether set above or from outside since the
        // field is public, so the return leg always follows.
        if (isArrived)
        {
            StartCoroutine(ShootBack());
        }
    }

      
    IEnumerator ShootBack()
    {

        // Homes on ParentGo's current position each frame, so a moving owner is still reached.
        while (!isBack)
        {
            Vector3 targetPosition ;

            if (ParentGo)
            {
                targetPosition = ParentGo.transform.position;
            }
            else
            {
                // With no owner the target is the dart's own position, so currentDis is 0 and the
                // dart is destroyed on the first frame.
                targetPosition = transform.position;

            }
   
            transform.LookAt(targetPosition);

            float currentDis = Vector3.Distance(transform.position, targetPosition);

            transform.Translate(Vector3.forward * Mathf.Min(moveSpeed * Time.deltaTime, currentDis));

            if (currentDis < 0.5f)
            {
                isBack = true;
                Destroy(gameObject);
            }
            yield return null;
        }


    }

    void OnTriggerEnter(Collider col)
    {

        // On a monster hit, the dart counts a daily mission hit when thrown by a player, spawns a
        // pooled effect chosen by the monster's object name, deals Damage and is destroyed.
        if (col.gameObject.tag.Equals("Monster"))
        {         
            if (GetInfoType() == KPIFType.Player)
            {
                int monsterHits = PlayerData.GetInt(UIDailyMissionMgr.Key4, 0);
                monsterHits += 1;
                PlayerData.SetInt(UIDailyMissionMgr.Key4, monsterHits);
            }

            if (col.gameObject.name.Equals("Skeleton(Clone)"))
            {
                // Skeletons get the wall effect rather than the blood effect.
                BulletPool.Get(walleff.name, transform.position, walleff.transform.rotation, "Prefabs/effects/");
            }
            else if (col.gameObject.name.Contains("Spider"))
            {
                BulletPool.Get(bloodeff.name, transform.position, bloodeff.transform.rotation, "Prefabs/effects/");
            }
            else if (col.gameObject.name.Equals("Crocodile(Clone)"))
            {
                BulletPool.Get(bloodeff.name, transform.position, bloodeff.transform.rotation, "Prefabs/effects/");
            }

            // DontRequireReceiver keeps SendMessage from reporting an error when the monster has
            // no TakeDamage method.
            col.gameObject.SendMessage("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
            if (col.gameObject.GetComponent<MonsterInfo>() && ParentGo)
            {
                col.gameObject.GetComponent<MonsterInfo>().SetPlayer(ParentGo.GetComponent<PlayerInfo>());
            }

            // Unity defers Destroy to the end of the frame, so the player check below still runs
            // for this collision.
            Destroy(gameObject);
        }

        // A name containing "layer" matches both "player" and "AIPlayer".
        if (col.gameObject.name.Contains("layer"))
        {
           
            // A hit on the thrower itself, matched by Idx, is ignored.
            if (col.gameObject.GetComponent<PlayerInfo>() && ParentGo &&  col.gameObject.GetComponent<PlayerInfo>().Idx == ParentGo.GetComponent<PlayerInfo>().Idx)
            {
                return;
            }

            BulletPool.Get(bloodeff.name, transform.position, bloodeff.transform.rotation, "Prefabs/effects/");

            if (col.gameObject.GetComponent<PlayerInfo>() && ParentGo)
            {
                PlayerInfo defensePlayerInfo = col.gameObject.GetComponent<PlayerInfo>();

                PlayerInfo playerInfo = ParentGo.GetComponent<PlayerInfo>();

                int isCrit = 0;
                if (playerInfo.Crit)
                {
                    // Integer Random.Range(0, 100) returns 0 to 99, so values below 20 give a 20%
                    // chance of double damage.
                    isCrit = UnityEngine.Random.Range(0, 100);
                    if (isCrit < 20)
                    {
                        isCrit = 1;
                    }
                    else
                    {
                        isCrit = 0;
                    }
                }

       
                // Each level above 1 adds 2, and a crit doubles the total; for example, Damage 20
                // at LV 3 gives 24, or 48 on a crit.
                damage_all = (Damage + (playerInfo.LV-1) * 2) * (isCrit+1);

                if (defensePlayerInfo.Defense > 0)
                {
                    // Defense is a percentage cut rounded down; for example, 48 against Defense 25
                    // gives floor(48 × 0.75) = 36.
                    damage_all = Mathf.FloorToInt(damage_all * (float)(1 - defensePlayerInfo.Defense * 0.01));
                }
                defensePlayerInfo.TakeDamage(damage_all);

                if (!IsHurt && col.gameObject.name.Equals("player"))
                {
                    if (!Mire.Ismire)
                    {
                        // Knockback of 0.3 units along the dart's facing, skipped while
                        // Mire.Ismire is set.
                        col.gameObject.GetComponent<CharacterController>().Move(transform.forward * 0.3f);
                    }

                    Destroy(gameObject);
                }

                if (col.gameObject.name.Equals("AIPlayer"))
                {
                    if (!Mire.Ismire)
                    {
                        col.gameObject.GetComponent<CharacterController>().Move(transform.forward * 0.3f);
                    }
                    Destroy(gameObject);

                }

                // For a kill, the thrower gains 30% of the victim's Score as experience.
                if (col.gameObject.GetComponent<PlayerInfo>() && col.gameObject.GetComponent<PlayerInfo>().HP_Cur <= 0)
                {
                    playerInfo.AddExp(defensePlayerInfo.Score * 0.3f);

                    if (col.gameObject.name.Equals("player"))
                    {
                        col.gameObject.GetComponent<CharacterController>().enabled = false;
                        col.gameObject.GetComponent<BoxCollider>().enabled = false;
                        // The human player's controller, collider and movement object are turned
                        // off before Player.OnPlayerDie runs.
                        col.gameObject.GetComponentInChildren<PlayerMove>().gameObject.SetActive(false);

                        Player.Instance.OnPlayerDie();
                    }

                    if (col.gameObject.name.Equals("AIPlayer"))
                    {
                        // Integer Random.Range excludes its upper bound, so the index is 0 to 2
                        // and ac_vectory needs at least three clips.
                        int ran_idx = UnityEngine.Random.Range(0, 3);
                        Player.Instance.audios.clip = Player.Instance.ac_vectory[ran_idx];
                        Player.Instance.audios.Play();

                        col.gameObject.GetComponent<AIPlayer>().OnAIPlayerDie();

                        // Only kills by player-thrown darts count toward the daily kills counter
                        // and show the hint.
                        if (GetInfoType() == KPIFType.Player)
                        {
                            int kills = PlayerData.GetInt(UIDailyMissionMgr.Key6, 0);
                            kills += 1;
                            PlayerData.SetInt(UIDailyMissionMgr.Key6, kills);

                            if (!isPlayHint)
                            {
                                UIManager.Instance.ingamePage.GetComponent<UIInGamePage>().PlayHint();
                                isPlayHint = true;
                            }
                          
                        }
                    }
                }
            }
        }
    }

    public void OnshowFxWall()
    {
        Destroy(gameObject);
        // The wall effect is placed half a unit back along drec, so it sits on the near side of
        // the surface that was hit.
        Instantiate(walleff, transform.position + drec * -0.5f, walleff.transform.rotation);
    }


    public void BulletDisable()
    {
        // Removes the dart with no effect or damage.
        Destroy(gameObject);
    }
}
