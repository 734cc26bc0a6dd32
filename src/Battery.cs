/*
 * Runs a stationary turret. Each frame while it is alive, it picks the closest target within
 * AttackDis, aims the cannon at it and fires pooled bullets every AttackTime seconds. GetTarget
 * fills attackGO, which RotateTo and Attack both read in the same Update. The shared dis field is
 * only a scratch minimum during one search. TakeDamage lowers HP and updates the bar, and the hit
 * that takes HP to zero or below runs Dead once, after which IsDie halts Update.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class Battery : PlayerInfo
{
    private BatteryState state;
    public Animation ani;
    public GameObject BatteryHolder;
    public GameObject BatteryCannon;
    public GameObject fence;
    public Transform ShootPoint;
    public GameObject bullet;
    public GameObject DeadEff;
    private float attacktimer;
    public float AttackDis = 5f;
    public float AttackTime = 1f;
    public float RotateSpeed = 1f;
	private float dis;
	private GameObject attackGO;
    private bool IsDie;
    private TweenPosition tp;
    void Start()
    {
        tp= BatteryCannon.GetComponentInChildren<TweenPosition>();
        IsDie = false;
		// Starting the countdown at AttackTime means the first shot comes AttackTime seconds after
		// a target is held, not at once.
		attacktimer=AttackTime;
        this.HP_Max = 1000;
        this.HP_Cur = 1000;
        HpBarUGUI = HpBarAndTextManager.Instance.GetHpBarUGUINew(HpPoint.gameObject);
        HpBarUGUI.transform.localScale = new Vector3(3f, 1f, 1f);
        HpBarUGUI.GetComponent<HpBarNameAndLV>().LabelGo.SetActive(false);
        HpBarSlider = HpBarUGUI.GetComponent<Slider>();
        // The bar works in units of 20 HP, so 1000 HP gives a maximum of 50 and 390 HP would show
        // 19.5.
        HpBarSlider.maxValue = this.HP_Max / 20;
        HpBarSlider.value = this.HP_Cur / 20f;
    }
    void Update()
    {
        if(!IsDie)
        {
			GetTarget();
        	Attack();
        }
    }
    //寻找目标
	private void GetTarget()
	{
		// A new search runs only while no target is held. A held target is kept until it dies or
		// leaves AttackDis, even if something closer appears.
		if(attackGO==null)
		{
            List<GameObject> AI_list = AIManager.Instance.AIList;
            
            for (int i = 0; i < AI_list.Count; i++)
            {
                if (AI_list[i].GetComponent<PlayerInfo>())
                {
                    // Entries without a PlayerInfo are not skipped here and are judged by distance
                    // alone.
                    if (AI_list[i].GetComponent<PlayerInfo>().HP_Cur <= 0)
                    {
                        continue;
                    }
                }

                Vector3 p1 = this.transform.position;
                Vector3 p2 = AI_list[i].transform.position;
                float d = Vector3.Distance(p1, p2);

                if (d > AttackDis)
                {
                    continue;
                }

                // dis is 0 at the start of each search, so the first AI in range is taken and
                // later ones replace it only when closer. With AIs at 4 and 2 and AttackDis 5, the
                // one at 2 wins.
                if (dis == 0 || dis > d)
                {
                    attackGO = AI_list[i];
                    dis = d;
                }
            }
            float playerd = Vector3.Distance(this.transform.position, Player.Instance.gameObject.transform.position);
            if (playerd < AttackDis)
            {
                // The player replaces the AI pick only when nearer, or when no AI was in range and
                // dis is still 0.
                if (playerd < dis || dis == 0)
                {                    
                    attackGO = Player.Instance.gameObject;                   
                }
            }
            // Resetting dis keeps the next search from comparing against this one's minimum.
            dis = 0;
        }
        else if(attackGO.GetComponent<PlayerInfo>().HP_Cur<=0||Vector3.Distance(this.transform.position,attackGO.transform.position)>AttackDis)
		{
			attackGO=null;
		}
	}
    //朝向目标
    private void RotateTo()
    {
		if(attackGO==null)
		{
			return;
		}
        // The cannon aims 1 unit above the target's origin while the holder copies only its yaw,
        // so the base turns flat and only the barrel pitches.
        BatteryCannon.transform.LookAt(attackGO.transform.position + new Vector3(0, 1f, 0));
        BatteryHolder.transform.rotation = Quaternion.Euler(new Vector3(0, BatteryCannon.transform.rotation.eulerAngles.y, 0));
    }
    //开始攻击
    private void Attack()
    {
        RotateTo();
		if(attackGO==null)
		{
			return;
		}
        if(attackGO.GetComponent<PlayerInfo>())
        {
            if(attackGO.GetComponent<PlayerInfo>().HP_Cur<=0)
            {
                return;
            }
        }
        // The countdown runs only while a live target is held, so idle time does not bank a shot.
        attacktimer -= Time.deltaTime;
        if (attacktimer <= 0)
        {
            GameObject go=BulletPool.Get(bullet.name, ShootPoint.position, Quaternion.Euler(ShootPoint.eulerAngles), "Prefabs/bullet/");
            // ParentGo records this turret as the source of the pooled bullet.
            go.GetComponent<InfoType>().ParentGo = this.gameObject;
            tp.enabled = true;
            // The cannon child's TweenPosition is restarted from its beginning on every shot.
            tp.ResetToBeginning();
            tp.PlayForward();
            attacktimer = AttackTime;
        }
    }
    //受伤
    public override void TakeDamage(int damage)
    {
        if(IsDie)
        {
            return;
        }
        this.HP_Cur -= damage;
        HpBarSlider.maxValue = this.HP_Max / 20;
        HpBarSlider.value = this.HP_Cur / 20f;
        if (this.HP_Cur <= 0)
        {
            Dead();
        }
    }
    private void Dead()
    {
        // Setting IsDie first blocks any further TakeDamage and Update work. The turret object
        // itself stays in the scene with its parts hidden.
        IsDie = true;
        ani.CrossFade("Take 001");
        this.BatteryCannon.SetActive(false);
        this.BatteryHolder.SetActive(false);
        this.fence.SetActive(false);
        GameObject deadEffect=BulletPool.Get(DeadEff.name, this.transform.position, Quaternion.identity, "Prefabs/effects/");
        // A BombAttack on the pooled death effect, if it has one, is switched off.
        if (deadEffect.GetComponent<BombAttack>())
        {
            deadEffect.GetComponent<BombAttack>().enabled=false;
        }
        Destroy(HpBarUGUI);
    }
}
