/*
 * Runs a navmesh monster through a state machine. In Show it is placed at StartPos and waits out
 * the current animator clip, Idle waits one second, Walk loops through the ListPos waypoints,
 * Attack chases NearestPlayer and fires an attack trigger on a cooldown, and Die stops it. Outside
 * code calls AttackPlayer and EndAttackPlayer to switch between chasing and patrolling. TakeDamage
 * lowers Hp, updates a slider health bar taken from HpBarAndTextManager, gives experience, may
 * drop gold, and then calls Dead. Once Hp is at or below zero, LateUpdate sinks the body and
 * destroys it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Monster : MonsterInfo
{
    public MonsterType monstertype;
    public float Hp = 200f;
    public int Speed = 1;
    /// <summary>
    /// Seconds spent in attack range between two attack triggers; the comparison is strictly
    /// greater.
    /// </summary>
    public float AttackRate = 2f;
    public float AttackTimer = 0f;
    public GameObject Attacker;
    public float AttackDis = 1.0f;
    private float Distance;
    /// <summary>
    /// Total distance sunk since death; the object is destroyed once this passes 4.
    /// </summary>
    private float downDistance;
    private float downSpeed = 1f;
    private GameObject NearestPlayer;
    public float Damage = 20f;

    //hp
    private float HpTotal;
    private Slider HpBarSlider;
    private GameObject HpBarUGUI;
    private HpBarNameAndLV HpBarLabel;

    public Transform HpBarPoint;
    //移动路点
    public List<Transform> ListPos;
    public Transform StartPos;
    Transform NextPos;
    int Step;
    NavMeshAgent Nma;
    MonsterState CurState;
    Animator Ani;
    float AnimationTimer;
    float Timer;
    void Start()
    {
        Nma = GetComponent<NavMeshAgent>();
        // The Animator may sit on this object or on a child.
        if (GetComponent<Animator>())
        {
            Ani = GetComponent<Animator>();
        }
        else {
            Ani = GetComponentInChildren<Animator>();
        }
        
        // Ani must already be set, because entering Show reads the current clip length. StartPos
        // must be assigned before Start runs.
        SwitchState(MonsterState.Show);
        Step = 0;
        // ListPos needs at least one entry.
        NextPos = ListPos[0];
        HpBarUGUI = HpBarAndTextManager.Instance.GetHpBarUGUINew(HpBarPoint.gameObject);
        HpBarSlider = HpBarUGUI.GetComponent<Slider>();
        HpBarUGUI.GetComponent<HpBarNameAndLV>().LabelGo.SetActive(false);

        HpTotal = Hp;
        // The health bar's full value never drops below 100. For example, Hp 60 gives HpTotal 100,
        // so maxValue is 5 and value is 3.
        if (HpTotal <= 100f)
        {
            HpTotal = 100f;
        }

        // The slider counts in units of 20 hp, so 200 hp gives a maximum of 10.
        HpBarSlider.maxValue = HpTotal / 20f;
        HpBarSlider.value = Hp / 20f;
    }

    void OnDisable() {
        Destroy(HpBarUGUI);
    }

    // Update is called once per frame
    void LateUpdate()
    {
        // The death sink runs ahead of all state logic and returns early. At downSpeed 1 it takes
        // about four seconds to pass 4 units.
        if (Hp <= 0) {
            downDistance += downSpeed * Time.deltaTime;
            transform.Translate(-transform.up * downSpeed * Time.deltaTime);
            if (downDistance > 4f) {
                Destroy(gameObject);
            }
            return;
        }
       
        if (CurState == MonsterState.None || CurState == MonsterState.Die) return;//如果是无，则返回
        if (CurState == MonsterState.Show)//如果怪物的当前状态是出现状态
        {
            //需要转换状态
            Timer += Time.deltaTime;
            // Show lasts as long as the clip that was playing when the state was entered.
            if (Timer >= AnimationTimer)
            {
                Timer = 0;
                SwitchState(MonsterState.Idle);//转换为空闲状态
            }
        }

        if (CurState == MonsterState.Idle)//如果怪物的当前状态是空闲状态
        {
            //需要转换状态
            Timer += Time.deltaTime;
            if (Timer >= AnimationTimer)
            {
                Timer = 0;
                SwitchState(MonsterState.Walk);//转换为移动状态
            }
        }

        if (CurState == MonsterState.Walk)//如果是walk状态
        {
            Nma.SetDestination(NextPos.position);
            // Within 1 unit the target moves to the next waypoint and wraps at the end. With three
            // points the order is 0, 1, 2, 0.
            if (Vector3.Distance(transform.position, NextPos.position) <= 1.0f)
            {
                //走到下一个点的判断
                Step++;
                if (Step >= ListPos.Count)
                { Step = 0; }
                NextPos = ListPos[Step];
            }
        }
        else if (CurState == MonsterState.Attack) {
            // Only Crocodile and Skeleton types act in the Attack state.
            if (monstertype == MonsterType.Crocodile || monstertype == MonsterType.Skeleton)
            {
                //计算距离，如果距离小于攻击距离的话，则可以攻击，普通攻击
                if (NearestPlayer)
                {
                    Nma.SetDestination(NearestPlayer.transform.position);
                    // AttackTimer grows only while in range and is not reset when the target
                    // leaves, so partial charge carries over.
                    if (Vector3.Distance(transform.position, NearestPlayer.transform.position) < AttackDis)
                    {
                        AttackTimer += Time.deltaTime;
                        if (AttackTimer > AttackRate)
                        {
                            Vector3 v = NearestPlayer.transform.position;
                            // Flattening y keeps the turn horizontal so the body does not tilt.
                            v.y = transform.position.y;
                            transform.LookAt(v);
                            Ani.SetTrigger("Attack");
                            AttackTimer = 0f;
                        }
                    }
                }
            }
        }
    }

    //状态转换
    public void SwitchState(MonsterState state)
    {
        // Switching to the current state does nothing, so each state's entry actions run once per
        // change.
        if (state == CurState) return;//如果转换后的状态和当前状态一样则返回
        CurState = state;//接收到的状态是状态机的当前状态
        switch (CurState)
        {
            case MonsterState.None:
                break;
            case MonsterState.Show:
                transform.position = StartPos.position;//显示状态的开始位置
                // Length of the clip playing on animator layer 0 at the moment of switching.
                AnimationTimer = Ani.GetCurrentAnimatorStateInfo(0).length;//动画的时间等于当前动画状态的时间
                break;
            case MonsterState.Idle://现在的状态如果是空闲状态
                AnimationTimer = 1f;//如果是空闲状态，那么不阻挡动画时间，给动画导航事件一个值，也是为1,因为我们不要求动画时间要多长
                break;
            case MonsterState.Walk://移动状态
                //切换出行动画
                Nma.speed = 1.5f;
                Nma.angularSpeed = 120;
                Ani.SetBool("Walk", true);
                break;

            case MonsterState.Attack://攻击状态
                if (monstertype == MonsterType.Skeleton)
                {
                    Nma.speed = 2f;
                }
                else if (monstertype == MonsterType.Crocodile)
                {
                    Nma.speed = 5f;
                    Nma.angularSpeed = 240;
                }
                break;
            case MonsterState.Die:
                // Disables the controller, halts the agent and removes the health bar.
                GetComponent<CharacterController>().enabled = false;
                Nma.speed = 0f;
                Ani.SetTrigger("Die");//死亡动画
                Destroy(HpBarUGUI);
                break;
            default:
                break;
        }
    }


    public void CalculateDis() { 
    }

    public void TakeDamage(float value)
    {
        // A hit on a monster that is already dead only calls Dead again, which does nothing
        // because it is already in Die.
        if (Hp <= 0f) {
            Dead();
            return;
        }
        Ani.SetTrigger("Hurt");//监听受伤的动画函数
        Hp -= value;

        HpBarSlider.maxValue = HpTotal / 20f;//假设一共是200，那么200/20=10设为最大值10
        HpBarSlider.value = Hp / 20f;
        if (Hp <= 0)
        {
            if (GetComponent<CharacterController>())
            {
                GetComponent<CharacterController>().enabled = false;
            }
            // Skeletons always get 50 exp through this branch or the else branch, and on a 30%
            // roll they also drop gold. Random.Range(1, 3) gives 1 or 2 pickups.
            if (monstertype == MonsterType.Skeleton && Random.Range(0, 100) < 30)
            {
                if (GetPlayer())
                {
                    GetPlayer().AddExp(50);
                }
                int rNum = Random.Range(1, 3);
                for (int i = 0; i < rNum; i++)
                {
                    BulletPool.Get("Gold_Pup", transform.position, Quaternion.identity, "Prefabs/prop/");
                }
            }
            else if (monstertype != MonsterType.Crocodile)
            {
                if (GetPlayer()) {
                    GetPlayer().AddExp(50);
                }
            }

            // Crocodiles get 80 exp and 1 to 4 gold pickups on a 30% roll, otherwise 50 exp.
            if (monstertype == MonsterType.Crocodile && Random.Range(0, 100) < 30)
            {
                if (GetPlayer())
                {
                    GetPlayer().AddExp(80);
                }
                int rNum = Random.Range(1, 5);
                for (int i = 0; i < rNum; i++)
                {
                    BulletPool.Get("Gold_Pup", transform.position, Quaternion.identity, "Prefabs/prop/");
                }
            }
            else if (monstertype == MonsterType.Crocodile)
            {
                if (GetPlayer())
                {
                    GetPlayer().AddExp(50);
                }
            }
            // Rewards are handed out before the switch to Die.
            Dead();
        }
    }

    public void Attack()
    {
        if (NearestPlayer)
        {
            // Sends this monster's Damage value by name to whatever NearestPlayer holds.
            NearestPlayer.transform.SendMessage("TakeDamage", Damage);
        }
    }

    public void Dead()
    {
        SwitchState(MonsterState.Die);//死亡动画
    }

    public void AttackPlayer(GameObject player) //攻击玩家
    {
        if (monstertype == MonsterType.Crocodile || monstertype == MonsterType.Skeleton)
        {
            // Aggro is ignored while the Show entry animation is still running, and once dead.
            if (CurState != MonsterState.Show && CurState != MonsterState.Die)
            {
                SwitchState(MonsterState.Attack);
                // LateUpdate reads NearestPlayer while in Attack to chase it and to check the
                // range.
                NearestPlayer = player;
            }
        }
    }

    /// <summary>
    /// Returns to patrol from any state but Die: a monster that is dying stays dead.
    /// </summary>
    public void EndAttackPlayer() {
        if (CurState != MonsterState.Die)
            SwitchState(MonsterState.Walk);
    }

}
