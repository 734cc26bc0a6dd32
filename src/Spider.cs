/*
 * A spider enemy moved by a CharacterController and animated with the legacy Animation component.
 * CalcDistance runs every 0.1 seconds and picks the nearest target, either the player or an
 * AIManager agent. Update attacks on a cooldown when in range and walks toward the target
 * otherwise. When dead, it sinks slowly and is destroyed, or is hidden at once if isTrainStop is
 * set. The spider joins HpBarAndTextManager.MonsterList in Start and leaves it in Dead. TakeDamage
 * updates the bar, plays the hurt clip, pushes the spider back, and awards experience on death.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spider : MonsterInfo
{
    public enum SpiderType { 
        small,
        mid,
        big
    }
    public SpiderType type;
    public float Hp = 200f;
	public int speed = 1;
    public float attackRate = 2f;
    public float attackTimer = 0f;
    public int attackDistance = 2;
    public float damage = 20f;
    public bool isTrainStop = false;
    private float distance;
    /// <summary>
    /// Sinking 4 units at this speed takes 20 seconds.
    /// </summary>
    private float downSpeed = 0.2f;
    private GameObject NearestPlayer;

    public Transform HpBarPoint;
    private float downDistance;
    private Animation ani;
    private Transform playerTransform;
    private CharacterController cc;

    private Slider HpBarSlider;
    private GameObject HpBarUGUI;
    private HpBarNameAndLV HpBarLabel;
    private float HpTotal;

    void Start()
    {
        ani = GetComponent<Animation>();
        cc = GetComponent<CharacterController>();
        // Runs at once and then every 0.1 seconds, which keeps distance and NearestPlayer current.
        InvokeRepeating("CalcDistance", 0, 0.1f);
        HpBarUGUI = HpBarAndTextManager.Instance.GetHpBarUGUINew(HpBarPoint.gameObject);
        HpBarSlider = HpBarUGUI.GetComponent<Slider>();
        HpBarUGUI.GetComponent<HpBarNameAndLV>().LabelGo.SetActive(false);

        HpTotal = Hp;
        // Uses the same floor of 100 and 20 hp per unit as Monster.
        if (HpTotal <= 100f)
        {
            HpTotal = 100f;
        }

        HpBarSlider.maxValue = HpTotal / 20f;
        HpBarSlider.value = Hp / 20f;

        HpBarAndTextManager.Instance.MonsterList.Add(gameObject);
    }

    void Update()
    {

        // Falling below -10 counts as being killed.
        if (transform.position.y <= -10f) {
            Hp = 0f;
            Dead();
        }

        if (Hp <= 0f)
        {
            downDistance += downSpeed * Time.deltaTime;
            transform.Translate(-transform.up * downSpeed * Time.deltaTime);
            // When isTrainStop is set, a dead spider is hidden at once instead of sinking.
            if (isTrainStop)
            {
                gameObject.SetActive(false);
            }
            if (downDistance > 4f)
            {
                Destroy(gameObject);
            }
            return;
        }

        if (isTrainStop) return;
        // Compares the distance from the last CalcDistance with a strict less-than.
        if (distance < attackDistance)
        {
            attackTimer += Time.deltaTime;
            // The cooldown keeps charging while in range even with no target.
            if (attackTimer > attackRate && NearestPlayer)
            {
                Vector3 v = NearestPlayer.transform.position;
                v.y = transform.position.y;
                transform.LookAt(v);
                ani.Play("attack01");
                attackTimer = 0f;
            }
            // Returns to idle once the attack clip has finished.
            if (!ani.IsPlaying("attack01")) {
                ani.CrossFade("idle");
            }
        }  
        else
        {
            // Plays the walk clip at double speed.
            ani["walk"].speed = 2;
            ani.Play("walk");
            Move();
        }
    }

    void Move() {
            if (NearestPlayer)
            {
                Vector3 v = NearestPlayer.transform.position;
                v.y = transform.position.y;
                transform.LookAt(v);
                // SimpleMove adds gravity and moves speed units per second along the flattened
                // heading.
                cc.SimpleMove(transform.forward * speed);
            }
            else
            {
                CalcDistance();
            }
    }

    void CalcDistance()
    {
        Transform pTransform = Player.Instance.transform;
        // The player is the baseline, and only a strictly closer agent replaces it, so on a tie
        // the player stays the target.
        distance = Vector3.Distance(pTransform.position, transform.position);//定义距离为当前距离，定义一个开始的距离
        NearestPlayer = pTransform.gameObject;
        foreach (GameObject agent in AIManager.Instance.AIList)
        {
            float d = Vector3.Distance(agent.transform.position, transform.position);
            if (d < distance)
            {
                distance = d;
                NearestPlayer = agent;//设置离自己最近的玩家
            }
        }
    }

    void TakeDamage(float value)
    {
        // Damage is ignored once the spider is dead.
        if (Hp <= 0f) return;

        Hp -= value;

        //血条重置
        HpBarSlider.maxValue = HpTotal / 20f;//假设一共是200，那么200/20=10设为最大值10
        HpBarSlider.value = Hp / 20f;

        ani.Play("hurt");
        // Pushes the spider 0.3 units along the player's facing over 0.3 seconds, converted to
        // this spider's local axes for MoveBy.
        iTween.MoveBy(gameObject, transform.InverseTransformDirection(Player.Instance.transform.forward) * 0.3f, 0.3f);
        if (Hp <= 0)
        {
            if (GetComponent<CharacterController>())
            {
                GetComponent<CharacterController>().enabled = false;
            }
            float exp = 0;
            // On a 30% roll, small, mid and big spiders give 15, 20 and 30 exp plus 1 or 2 gold.
            // Otherwise they give 30 exp, so a small spider earns 15 on the drop roll and 30
            // without it.
            if (Random.Range(0, 100) < 30)
            {
                switch (type)
                {
                    case SpiderType.small:
                        exp = 15;
                        int rNumOne = Random.Range(1, 3);
                        for (int i = 0; i < rNumOne; i++)
                        {
                            BulletPool.Get("Gold_Pup", transform.position, Quaternion.identity, "Prefabs/prop/");
                        }
                        break;
                    case SpiderType.mid:
                        exp = 20;
                        int rNumTwo = Random.Range(1, 3);
                        for (int i = 0; i < rNumTwo; i++)
                        {
                            BulletPool.Get("Gold_Pup", transform.position, Quaternion.identity, "Prefabs/prop/");
                        }
                        break;
                    case SpiderType.big:
                        exp = 30;
                        int rNumThree = Random.Range(1, 3);
                        for (int i = 0; i < rNumThree; i++)
                        {
                            BulletPool.Get("Gold_Pup", transform.position, Quaternion.identity, "Prefabs/prop/");
                        }
                        break;
                    default:
                        exp = 0;
                        break;
                }
            }
            else {
                exp = 30;
            }

            if (GetPlayer())
            {
                GetPlayer().AddExp(exp);
            }
            Dead();
        }
    }

    void Attack()
    {
        // Checks the range again at the moment of the call and deals half of damage, so 20 gives
        // 10.
        if (NearestPlayer == null) return;
        Transform pTransform = NearestPlayer.transform;
        distance = Vector3.Distance(pTransform.position, transform.position);//定义距离为当前距离，定义一个开始的距离
        if (distance < attackDistance)
        {
            pTransform.SendMessage("TakeDamage", damage * 0.5f, SendMessageOptions.DontRequireReceiver);
        }
    }

    private void Dead()
    {
        // Removing the spider from the list first means code that reads MonsterList no longer sees
        // a dying spider.
        HpBarAndTextManager.Instance.MonsterList.Remove(gameObject);
        GetComponent<CharacterController>().enabled = false;
        Destroy(HpBarUGUI);
        ani.Play("die");
    }

    void OnDisable() {
        // Also removes the bar when isTrainStop hides the spider.
        Destroy(HpBarUGUI);
    }
}
