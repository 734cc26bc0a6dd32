/*
 * Drives a companion that detaches from its parent, follows its owner's xiaogenbanPos with a
 * NavMeshAgent, and fires one projectile each time it is switched into Attack. The projectile
 * prefab is loaded from Resources by the owner's gun name and can be swapped by OnChangeGun;
 * outside Attack, Update does nothing, and Dead destroys the companion.
 */
using UnityEngine;

public class xiaogenban : MonoBehaviour {
	public int idx = - 1;
	public Animation ani;

	/// <summary>
	/// 小跟班激光
	/// </summary>
	public GameObject jiguang;
	public Transform jiguangPos;
	public PlayerInfo PlyaerGO;
	
	/// <summary>
	/// 小跟班的状态机
	/// </summary>
	RobotState state;
	
	/// <summary>
	/// 小跟班射击激光动画
	/// </summary>
	private float AnimTimer;
	bool first = true;
	/// <summary>
	/// Starts at 1 and is reset to 1 after each shot, so the first Attack frame always fires.
	/// </summary>
	float AttackTimer = 1f;
	NavMeshAgent nma;

	// Use this for initialization
	void Start () {
		state = RobotState.Start;
		nma = GetComponent<NavMeshAgent>();
		
		jiguang = Resources.Load("Prefabs/bullet/Robot/" + (PlyaerGO.Gun)) as GameObject;
    }

    void OnEnable()
    {
    }
    void OnDisable()
    {
    }

	// Update is called once per frame
	void Update () {
		switch(state){
		case RobotState.None:
			break;
		case RobotState.Start:
			break;
		case RobotState.Idle:
			break;
		case RobotState.Run:
			break;
		case RobotState.Attack:
				AttackTimer += Time.deltaTime;
				// Owner index 0 aims from Player.Instance's mover and range; any other owner uses
				// its own transform and ShootDis. The aim point is 6 + 2 × ShootDis units ahead,
				// e.g. 10 for ShootDis 2.
				if(PlyaerGO.Idx ==0){
					if(AttackTimer >= 1f){
						Vector3 AttackDir = Player.Instance.playermove.transform.position +  Player.Instance.playermove.transform.forward * (6+2*Player.Instance.ShootDis);
						// Levelled to this object's height so LookAt only turns it horizontally;
						// the target given to the projectile below is not levelled.
						AttackDir.y = transform.position.y;
						transform.LookAt(AttackDir);
						GameObject jiguangGO =  Instantiate(jiguang,jiguangPos.position,jiguangPos.rotation);
						jiguangGO.GetComponent<xiaogenbanJiguang>().target = Player.Instance.playermove.transform.position +  Player.Instance.playermove.transform.forward * (6+2*Player.Instance.ShootDis);
						jiguangGO.GetComponent<xiaogenbanJiguang>().idx = idx;
						jiguangGO.GetComponent<xiaogenbanJiguang>().player = PlyaerGO;
						
						AttackTimer = 1f;
						// Back to Idle after one shot, so another needs a new Attack request.
						SwitchState(RobotState.Idle);
					}
				}else{
					if(AttackTimer >= 1f){
						Vector3 AttackDir = PlyaerGO.gameObject.transform.position +  PlyaerGO.gameObject.transform.forward * (6+2*PlyaerGO.ShootDis);
						AttackDir.y = transform.position.y;
						transform.LookAt(AttackDir);
						GameObject jiguangGO =  Instantiate(jiguang,jiguangPos.position,jiguangPos.rotation);
						jiguangGO.GetComponent<xiaogenbanJiguang>().target = PlyaerGO.transform.position +  PlyaerGO.transform.forward * (6+2*PlyaerGO.ShootDis);
						jiguangGO.GetComponent<xiaogenbanJiguang>().idx = idx;
						jiguangGO.GetComponent<xiaogenbanJiguang>().player = PlyaerGO;
						
						AttackTimer = 1f;
						SwitchState(RobotState.Idle);
					}
				}
			break;
		default:
			break;
		}
		}
		void FixedUpdate(){
			if(PlyaerGO){
				if(first){
					// Done once, on the first physics step with an owner, so the companion moves
					// on its own; the scale is reset to one.
					gameObject.transform.parent = null;
					transform.localScale = Vector3.one;
					first = false;
				}
				if(PlyaerGO){
				nma.SetDestination(PlyaerGO.xiaogenbanPos.position);}
				else{
				Destroy(gameObject);}
			}else{
				// Without an owner, it destroys itself only once detached; while still parented it
				// is left alone.
				if(first == false && gameObject.transform.parent == null){
				Destroy(gameObject);}
			}
		}

    /// <summary>
    /// 根据小跟班状态机切换动画
    /// </summary>
    /// <param name="s">状态Box</param>
	void  SwitchState(RobotState s){
		state = s;
		switch (state)
		{
			case RobotState.None:
				break;
			case RobotState.Start:
				break;
			case RobotState.Idle:
				break;
			case RobotState.Run:
                break;
			case RobotState.Attack:
				break;
			case RobotState.Dead:
				Destroy(gameObject);
				break;
			default:
				break;
         }
    }

    /// <summary>
    /// 小跟班状态机改变函数
    /// </summary>
    /// <param name="s">状态Box</param>
	public void  OnRobotStateChange(RobotState s) {
        SwitchState(s);
	}

    public void OnChangeGun(KPIFGun guntype)
    {
        jiguang = Resources.Load("Prefabs/bullet/Robot/" + (guntype)) as GameObject;
    }
}
