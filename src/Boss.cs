/*
 * Drives a boss that stays in place, turns to face the player and runs a four-round attack through
 * Animator bools. Update samples the player's HpTextPos, and once it is within attackDistance it
 * locks that spot. The boss turns toward the spot until it is within half of viewAngle; after
 * attackTime seconds Attack sets isAttack, which freezes Update. Each EndAttack call counts one
 * round and tweens a 30 degree turn between rounds, and the fourth call frees Update. At zero HP,
 * TakeDamage awards experience and runs Dead, which drops loot and destroys the boss.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class Boss : MonsterInfo
{
	public float Hp=200;
	public float viewAngle=30;
	public float rotateSpeed=1;
	public float attackDistance = 3;
	public float attackTime = 2;
	public GameObject qiu_weiba;
	public GameObject qiu_Prefab;
    public GameObject qiu3_Prefab;
    public Transform qiu_pos;
    private Slider HpBarSlider;
	private GameObject HpBarUGUI;
	private HpBarNameAndLV HpBarLabel;
    public Transform HpBarPoint;
	/// <summary>
	/// HpTotal is the starting Hp raised to at least 100, so a weak boss shows a partly filled bar.
	/// For example, Hp 50 gives maxValue 5 and value 2.5.
	/// </summary>
	private float HpTotal;
	
	private float attackTimer=0;
	private bool isAttack;
	private bool isRotation;
	private bool isGetAttackPos;
    private TweenRotation tr;
	private Vector3 AttackPos = Vector3.zero;
	private float distance;
    private Animator Ani;
    int AttackNum=0;
	
    void Start()
    {
        Ani = this.GetComponent<Animator>();
		HpBarUGUI = HpBarAndTextManager.Instance.GetHpBarUGUINew(HpBarPoint.gameObject);
        HpBarUGUI.transform.localScale=new Vector3(5f,1f, 1f);
        HpBarUGUI.GetComponent<HpBarNameAndLV>().LabelGo.SetActive(false);
		HpBarSlider = HpBarUGUI.GetComponent<Slider>();
		HpTotal = this.Hp;
		if(HpTotal<=100)
		{
			HpTotal=100;
		}
        HpBarSlider.maxValue = HpTotal / 20;
        HpBarSlider.value = this.Hp / 20;
        tr = this.GetComponent<TweenRotation>();
    }
	
	void OnDisable()
	{
        // Destroying the bar here removes it whenever the boss is disabled or destroyed, not only
        // through Dead.
        Destroy(HpBarUGUI);
	}
	
    void Update()
    {
        if (isAttack)
        {
            return;
        }
        // While a spot is locked it is not re-sampled, so a moving player is aimed at where it
        // stood when it first came in range.
        if (!isGetAttackPos)
        {
            AttackPos = GetNearestPlayer();
            // Flattening to the boss's own height keeps the distance and angle checks horizontal.
            AttackPos.y = transform.position.y;
            distance = Vector3.Distance(transform.position, AttackPos);
            Ani.SetBool("Attack", false);
            Ani.SetBool("TurnLeft", false);
            Ani.SetBool("TurnRight", false);
        }
        // Outside attackDistance nothing else happens, and the boss never moves toward the player.
        if (distance < attackDistance)
        {
            isGetAttackPos = true;
            float angle = Vector3.Angle(AttackPos - transform.position, transform.forward);
            // With viewAngle 30, the target must lie within 15 degrees of forward before the
            // attack timer advances.
            if (angle < viewAngle / 2)
            {
                isRotation = false;
                Ani.SetBool("TurnLeft", false);
                Ani.SetBool("TurnRight", false);
                if (distance < attackDistance && !isAttack)
                {
                    Ani.SetBool("Attack", false);
                    // attackTimer keeps its value between frames, so time in view adds up until it
                    // reaches attackTime, and it is then reset to 0.
                    attackTimer += Time.deltaTime;
                    if (attackTimer >= attackTime)
                    {
                        attackTimer = 0;
                        Attack();
                    }
                }
            }
            else
            {
                isRotation = true;
            }

            if (isRotation)
            {
                // The y of the cross product gives the target's side; in Unity's left-handed axes
                // a positive value means the target is to the right. Values above -2 set TurnLeft
                // and values below 0 set TurnRight. Between -2 and 0 both blocks run, so the
                // rotation is lerped twice that frame and TurnRight is left on.
                float value = Vector3.Cross(transform.forward, AttackPos - transform.position).y;
                if (value > -2)
                {
                    Ani.SetBool("TurnRight", false);
                    Ani.SetBool("TurnLeft", true);
                    Quaternion targetRotation = Quaternion.LookRotation(AttackPos - transform.position);
                    // Lerp with rotateSpeed*deltaTime closes a fraction of the remaining turn each
                    // frame, about 1.7% at rotateSpeed 1 and 60 fps.
                    transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, rotateSpeed * Time.deltaTime);
                }
                if (value < 0)
                {
                    Ani.SetBool("TurnLeft", false);
                    Ani.SetBool("TurnRight", true);
                    Quaternion targetRotation = Quaternion.LookRotation(AttackPos - transform.position);
                    transform.rotation = Quaternion.Lerp(transform.rotation, targetRotation, rotateSpeed * Time.deltaTime);
                }
                if(value==0)
                {
                    Ani.SetBool("TurnLeft", false);
                    Ani.SetBool("TurnRight", false);
                }
            }
        }
    }
    /// <summary>
	/// 最近的目标
	/// </summary>
	/// <returns></returns>
    private Vector3 GetNearestPlayer()
    {
        // The target is always the single player's HpTextPos, and no other targets are considered.
        return Player.Instance.HpTextPos.transform.position;
    }
    /// <summary>
	/// 开始攻击
	/// </summary>
    private void Attack()
    {
        isAttack = true;
        Ani.SetBool("TurnLeft", false);
        Ani.SetBool("TurnRight", false);
        Ani.SetBool("Attack", true);
    }
    //攻击结束
    private void EndAttack()
    {
        // Rounds one to three chain into another attack. The fourth clears isAttack and
        // isGetAttackPos so Update samples the player again.
        AttackNum++;
        if(AttackNum>=4)
        {
            isAttack = false;
            isGetAttackPos = false;
            AttackNum=0;
        }
        else
        {
            Ani.SetBool("Attack", false);
            Ani.SetBool("TurnLeft", true);
            tr.from = this.transform.rotation.eulerAngles;
            // Each round turns the boss a further 30 degrees of yaw from its current facing.
            tr.to = this.transform.rotation.eulerAngles+new Vector3(0,30f,0);
            tr.enabled = true;
            tr.ResetToBeginning();
            tr.PlayForward();
            StartCoroutine("OnTRFinish");
        }
    }
    IEnumerator OnTRFinish()
    {
        // The 0.8 second wait lets the turn tween play before Attack is set true again to start
        // the next round.
        yield return new WaitForSeconds(0.8f);
        Ani.SetBool("TurnLeft", false);
        Ani.SetBool("Attack", true);
    }
	/// <summary>
	/// 攻击技能
	/// </summary>
	public void AttackSkill()
	{
        qiu_weiba.SetActive(false);
        // Range(0,100) on ints yields 0 to 99, so qiu_Prefab spawns 60% of the time and
        // qiu3_Prefab 40%.
        int index = UnityEngine.Random.Range(0, 100);
        if (index < 60)
        {
            Instantiate(qiu_Prefab, qiu_pos.position, this.transform.rotation);
        }
        else
        {
            Instantiate(qiu3_Prefab, qiu_pos.position, this.transform.rotation);
        }
        StartCoroutine("qiuSettrue");
    }
    IEnumerator qiuSettrue()
    {
        // qiu_weiba stays hidden for one second after the ball spawns, then reappears.
        yield return new WaitForSeconds(1f);
        qiu_weiba.SetActive(true);
    }
	/// <summary>
	/// 收到伤害
	/// </summary>
	/// <param name="value"></param>
	public void TakeDamage(float value)
	{
		// A hit on a boss that is already dead (Destroy takes effect at the frame's end) does nothing.
		if(Hp<=0)
		{
			return;
		}
        Ani.SetTrigger("Hurt");
		this.Hp-=value;
		HpBarSlider.maxValue = HpTotal/ 20;
		HpBarSlider.value = this.Hp / 20;
		// The CharacterController is disabled before Dead. The 500 experience goes to the player
		// set through SetPlayer, and nothing is awarded if none was set.
		if(Hp<=0)
		{
            if (this.GetComponent<CharacterController>())
            {
                this.GetComponent<CharacterController>().enabled = false;
            }
			if(GetPlayer())
			{
				GetPlayer().AddExp(500);
			}
			Dead();
		}
	}
	/// <summary>
	/// 死亡
	/// </summary>
	public void Dead()
	{
        Destroy(HpBarUGUI);
        CreateMapBall.Instance.OnRandomGiftCreateBall(transform.position, 0);
        //金币
        int gold_count = UnityEngine.Random.Range(4, 7);
        for (int i = 0; i < gold_count*2; i++)
        {
            BulletPool.Get("Gold_Pup", transform.position, Quaternion.identity, "Prefabs/prop/");
        }
        Destroy(this.gameObject);
    }
    void OnTriggerEnter(Collider col)
    {
        if (col.gameObject.tag.Equals("Player"))
        {
            // offset points from the player to the boss. 30% of it, turned into the player's local
            // axes for iTween's MoveBy, is applied over 0.3 seconds, so a boss 2 units away moves
            // the player 0.6 units.
            Vector3 offset = this.gameObject.transform.position - col.gameObject.transform.position;
            iTween.MoveBy(col.gameObject, col.gameObject.transform.InverseTransformDirection(offset) * 0.3f, 0.3f);
        }
    }
}
